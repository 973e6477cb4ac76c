/*
 * Restore button states 1 to 4, with pushed at 3.
 */
namespace ZNetCS.Api.Microsoft
{
    public enum ThemeWindowRestoreButtonState
    {
        RbsNormal = 1,
        RbsHot = 2,
        RbsPushed = 3,
        RbsDisabled = 4,
    }
}
