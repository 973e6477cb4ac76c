/*
 * Max button states 1 to 4, with pushed at 3.
 */
namespace ZNetCS.Api.Microsoft
{
    public enum ThemeWindowMaxButtonState
    {
        MaxbsNormal = 1,
        MaxbsHot = 2,
        MaxbsPushed = 3,
        MaxbsDisabled = 4,
    }
}
