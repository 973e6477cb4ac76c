/*
 * Scroll bar states 1 to 4; zero is no named state.
 */
namespace ZNetCS.Api.Microsoft
{
    public enum ThemeScrollBarState
    {
        ScrbsNormal = 1,
        ScrbsHot = 2,
        ScrbsPressed = 3,
        ScrbsDisabled = 4,
    }
}
