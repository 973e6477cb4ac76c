/*
 * States 1 to 5 in the same order as the other tab states.
 */
namespace ZNetCS.Api.Microsoft
{
    public enum ThemeTabTopTabItemRightEdgeState
    {
        TtiresNormal = 1,
        TtiresHot = 2,
        TtiresSelected = 3,
        TtiresDisabled = 4,
        TtiresFocused = 5,
    }
}
