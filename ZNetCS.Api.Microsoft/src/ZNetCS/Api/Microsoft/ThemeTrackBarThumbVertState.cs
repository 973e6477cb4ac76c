/*
 * Thumb states 1 to 5; focused is 4 and disabled is 5.
 */
namespace ZNetCS.Api.Microsoft
{
    public enum ThemeTrackBarThumbVertState
    {
        TuvsNormal = 1,
        TuvsHot = 2,
        TuvsPressed = 3,
        TuvsFocused = 4,
        TuvsDisabled = 5,
    }
}
