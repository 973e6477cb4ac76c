/*
 * States 1 to 5 in the same order as the other tab states.
 */
namespace ZNetCS.Api.Microsoft
{
    public enum ThemeTabTabItemLeftEdgeState
    {
        TilesNormal = 1,
        TilesHot = 2,
        TilesSelected = 3,
        TilesDisabled = 4,
        TilesFocused = 5,
    }
}
