/*
 * Z-order positions; the topmost choices use the negative values -1 and -2.
 */
namespace ZNetCS.Api.Microsoft
{
    public enum WindowZPosition
    {
        HwndTop = 0,
        HwndBottom = 1,
        HwndTopMost = -1,
        HwndNoTopMost = -2,
    }
}
