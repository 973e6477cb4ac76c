/*
 * Thumb states 1 to 5; focused is 4 and disabled is 5.
 */
namespace ZNetCS.Api.Microsoft
{
    public enum ThemeTrackBarThumbVertLeftState
    {
        TuvlsNormal = 1,
        TuvlsHot = 2,
        TuvlsPressed = 3,
        TuvlsFocused = 4,
        TuvlsDisabled = 5,
    }
}
