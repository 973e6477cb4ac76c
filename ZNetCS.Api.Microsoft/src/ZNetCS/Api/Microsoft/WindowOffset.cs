/*
 * Window data offsets: Gwl members are negative and Dwl members are zero or positive, so the two
 * sets never share a value.
 */
namespace ZNetCS.Api.Microsoft
{
    public enum WindowOffset
    {
        GwlWndProc = -4,
        GwlHInstance = -6,
        GwlHwndParent = -8,
        GwlStyle = -16,
        GwlExStyle = -20,
        GwlUserData = -21,
        GwlId = -12,
        DwlDlgProc = 4,
        DwlMsgResult = 0,
        DwlUser = 8,
    }
}
