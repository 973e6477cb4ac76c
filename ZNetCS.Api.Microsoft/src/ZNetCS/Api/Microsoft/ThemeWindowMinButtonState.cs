/*
 * Min button states 1 to 4, with pushed at 3.
 */
namespace ZNetCS.Api.Microsoft
{
    public enum ThemeWindowMinButtonState
    {
        MinbsNormal = 1,
        MinbsHot = 2,
        MinbsPushed = 3,
        MinbsDisabled = 4,
    }
}
