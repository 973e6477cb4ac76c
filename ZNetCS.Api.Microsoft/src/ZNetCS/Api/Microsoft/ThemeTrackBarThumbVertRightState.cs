/*
 * Thumb states 1 to 5; focused precedes disabled here, unlike tab states.
 */
namespace ZNetCS.Api.Microsoft
{
    public enum ThemeTrackBarThumbVertRightState
    {
        TuvrsNormal = 1,
        TuvrsHot = 2,
        TuvrsPressed = 3,
        TuvrsFocused = 4,
        TuvrsDisabled = 5,
    }
}
