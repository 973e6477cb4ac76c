/*
 * Horizontal thumb states 1 to 4, ordered normal, hot, pushed, disabled.
 */
namespace ZNetCS.Api.Microsoft
{
    public enum ThemeWindowHorzThumbState
    {
        HtsNormal = 1,
        HtsHot = 2,
        HtsPushed = 3,
        HtsDisabled = 4,
    }
}
