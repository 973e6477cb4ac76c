/*
 * States 1 to 5 in the same order as the other tab states.
 */
namespace ZNetCS.Api.Microsoft
{
    public enum ThemeTabTopTabItemBothEdgesState
    {
        TtibesNormal = 1,
        TtibesHot = 2,
        TtibesSelected = 3,
        TtibesDisabled = 4,
        TtibesFocused = 5,
    }
}
