/*
 * Frame states: 1 active, 2 inactive; zero names no state.
 */
namespace ZNetCS.Api.Microsoft
{
    public enum ThemeWindowFrameState
    {
        FsActive = 1,
        FsInactive = 2,
    }
}
