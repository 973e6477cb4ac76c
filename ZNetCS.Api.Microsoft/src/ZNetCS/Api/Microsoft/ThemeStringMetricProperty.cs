/*
 * String metric codes 1401 and 1402, with First and Last aliases marking the range.
 */
namespace ZNetCS.Api.Microsoft
{
    public enum ThemeStringMetricProperty
    {
        TmtCssName = 1401,
        TmtXmlName = 1402,
        TmtFirstString = 1401,
        TmtLastString = 1402,
    }
}
