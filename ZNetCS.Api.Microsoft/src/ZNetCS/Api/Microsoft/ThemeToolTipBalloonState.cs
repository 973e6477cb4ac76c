/*
 * Balloon states: 1 normal, 2 link; zero names no state.
 */
namespace ZNetCS.Api.Microsoft
{
    public enum ThemeToolTipBalloonState
    {
        TtbsNormal = 1,
        TtbsLink = 2,
    }
}
