/*
 * Vertical thumb states 1 to 4, ordered normal, hot, pushed, disabled.
 */
namespace ZNetCS.Api.Microsoft
{
    public enum ThemeWindowVertThumbState
    {
        VtsNormal = 1,
        VtsHot = 2,
        VtsPushed = 3,
        VtsDisabled = 4,
    }
}
