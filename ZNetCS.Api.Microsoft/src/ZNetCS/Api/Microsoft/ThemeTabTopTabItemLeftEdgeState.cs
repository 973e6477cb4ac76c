/*
 * States 1 to 5: normal, hot, selected, disabled, focused; zero unnamed.
 */
namespace ZNetCS.Api.Microsoft
{
    public enum ThemeTabTopTabItemLeftEdgeState
    {
        TtilesNormal = 1,
        TtilesHot = 2,
        TtilesSelected = 3,
        TtilesDisabled = 4,
        TtilesFocused = 5,
    }
}
