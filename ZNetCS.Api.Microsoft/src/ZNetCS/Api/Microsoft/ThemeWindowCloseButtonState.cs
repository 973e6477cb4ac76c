/*
 * Close button states 1 to 4, with pushed at 3.
 */
namespace ZNetCS.Api.Microsoft
{
    public enum ThemeWindowCloseButtonState
    {
        CbsNormal = 1,
        CbsHot = 2,
        CbsPushed = 3,
        CbsDisabled = 4,
    }
}
