/*
 * States 1 to 5: normal, hot, selected, disabled, focused; zero unnamed.
 */
namespace ZNetCS.Api.Microsoft
{
    public enum ThemeTabTabItemRightEdgeState
    {
        TiresNormal = 1,
        TiresHot = 2,
        TiresSelected = 3,
        TiresDisabled = 4,
        TiresFocused = 5,
    }
}
