/*
 * Size metric codes 1201 to 1209, with alias members marking both ends of the range.
 */
namespace ZNetCS.Api.Microsoft
{
    public enum ThemeSizeMetricProperty
    {
        TmtSizingBorderWidth = 1201,
        TmtScrollBarWidth = 1202,
        TmtScrollBarHeight = 1203,
        TmtCaptionBarWidth = 1204,
        TmtCaptionBarHeight = 1205,
        TmtSmCaptionBarWidth = 1206,
        TmtSmCaptionBarHeight = 1207,
        TmtMenuBarWidth = 1208,
        TmtMenuBarHeight = 1209,
        /// <summary>
        /// These bounds duplicate real members, so ToString on 1201 or 1209 may print either name.
        /// </summary>
        TmtFirstSize = 1201,
        TmtLastSize = 1209,
    }
}
