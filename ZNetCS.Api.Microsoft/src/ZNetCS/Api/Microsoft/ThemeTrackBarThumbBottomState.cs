/*
 * Thumb states 1 to 5; focused precedes disabled here, unlike tab states.
 */
namespace ZNetCS.Api.Microsoft
{
    public enum ThemeTrackBarThumbBottomState
    {
        TubsNormal = 1,
        TubsHot = 2,
        TubsPressed = 3,
        TubsFocused = 4,
        TubsDisabled = 5,
    }
}
