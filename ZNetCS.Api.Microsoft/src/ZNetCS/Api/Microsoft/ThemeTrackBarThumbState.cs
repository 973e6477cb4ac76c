/*
 * Thumb states 1 to 5; focused is 4 and disabled is 5.
 */
namespace ZNetCS.Api.Microsoft
{
    public enum ThemeTrackBarThumbState
    {
        TusNormal = 1,
        TusHot = 2,
        TusPressed = 3,
        TusFocused = 4,
        TusDisabled = 5,
    }
}
