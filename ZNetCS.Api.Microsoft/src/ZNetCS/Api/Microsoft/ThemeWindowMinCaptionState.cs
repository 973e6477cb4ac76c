/*
 * Min caption states: 1 active, 2 inactive, 3 disabled; zero unnamed.
 */
namespace ZNetCS.Api.Microsoft
{
    public enum ThemeWindowMinCaptionState
    {
        MncsActive = 1,
        MncsInactive = 2,
        MncsDisabled = 3,
    }
}
