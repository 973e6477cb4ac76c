/*
 * Top tab item states 1 to 5; zero names no state.
 */
namespace ZNetCS.Api.Microsoft
{
    public enum ThemeTabTopTabItemState
    {
        TtisNormal = 1,
        TtisHot = 2,
        TtisSelected = 3,
        TtisDisabled = 4,
        TtisFocused = 5,
    }
}
