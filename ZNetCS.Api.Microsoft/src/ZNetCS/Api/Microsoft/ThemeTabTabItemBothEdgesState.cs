/*
 * States 1 to 5: normal, hot, selected, disabled, focused; zero unnamed.
 */
namespace ZNetCS.Api.Microsoft
{
    public enum ThemeTabTabItemBothEdgesState
    {
        TibesNormal = 1,
        TibesHot = 2,
        TibesSelected = 3,
        TibesDisabled = 4,
        TibesFocused = 5,
    }
}
