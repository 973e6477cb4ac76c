/*
 * Close button states 1 to 3; zero names no state.
 */
namespace ZNetCS.Api.Microsoft
{
    public enum ThemeToolTipCloseState
    {
        TtcsNormal = 1,
        TtcsHot = 2,
        TtcsPressed = 3,
    }
}
