/*
 * Caption states: 1 active, 2 inactive, 3 disabled; zero unnamed.
 */
namespace ZNetCS.Api.Microsoft
{
    public enum ThemeWindowCaptionState
    {
        CsActive = 1,
        CsInactive = 2,
        CsDisabled = 3,
    }
}
