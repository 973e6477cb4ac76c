/*
 * Sys button states 1 to 4, with pushed at 3.
 */
namespace ZNetCS.Api.Microsoft
{
    public enum ThemeWindowSysButtonState
    {
        SbsNormal = 1,
        SbsHot = 2,
        SbsPushed = 3,
        SbsDisabled = 4,
    }
}
