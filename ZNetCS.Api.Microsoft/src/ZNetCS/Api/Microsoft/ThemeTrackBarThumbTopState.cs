/*
 * Thumb states 1 to 5; focused precedes disabled here, unlike tab states.
 */
namespace ZNetCS.Api.Microsoft
{
    public enum ThemeTrackBarThumbTopState
    {
        TutsNormal = 1,
        TutsHot = 2,
        TutsPressed = 3,
        TutsFocused = 4,
        TutsDisabled = 5,
    }
}
