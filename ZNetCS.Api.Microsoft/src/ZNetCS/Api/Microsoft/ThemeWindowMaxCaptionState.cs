/*
 * Max caption states: 1 active, 2 inactive, 3 disabled; zero unnamed.
 */
namespace ZNetCS.Api.Microsoft
{
    public enum ThemeWindowMaxCaptionState
    {
        MxcsActive = 1,
        MxcsInactive = 2,
        MxcsDisabled = 3,
    }
}
