/*
 * Logoff button states 1 to 3; zero is no named state.
 */
namespace ZNetCS.Api.Microsoft
{
    public enum ThemeStartPanelLogoffButtonsState
    {
        SplsNormal = 1,
        SplsHot = 2,
        SplsPressed = 3,
    }
}
