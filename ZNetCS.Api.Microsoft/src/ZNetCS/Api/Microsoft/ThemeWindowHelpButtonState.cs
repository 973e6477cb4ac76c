/*
 * Help button states 1 to 4, with pushed at 3.
 */
namespace ZNetCS.Api.Microsoft
{
    public enum ThemeWindowHelpButtonState
    {
        HbsNormal = 1,
        HbsHot = 2,
        HbsPushed = 3,
        HbsDisabled = 4,
    }
}
