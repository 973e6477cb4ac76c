/*
 * Tab item states 1 to 5; zero names no state at all.
 */
namespace ZNetCS.Api.Microsoft
{
    public enum ThemeTabTabItemState
    {
        TisNormal = 1,
        TisHot = 2,
        TisSelected = 3,
        TisDisabled = 4,
        TisFocused = 5,
    }
}
