/*
 * Tooltip part codes 1 to 5; each Title variant follows its base part.
 */
namespace ZNetCS.Api.Microsoft
{
    public enum ThemeToolTipPart
    {
        TtpStandard = 1,
        TtpStandardTitle = 2,
        TtpBalloon = 3,
        TtpBalloonTitle = 4,
        TtpClose = 5,
    }
}
