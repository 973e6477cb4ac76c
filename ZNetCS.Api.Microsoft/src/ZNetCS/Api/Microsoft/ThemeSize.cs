/*
 * Size kinds start at zero, so default(ThemeSize) equals TsMin.
 */
namespace ZNetCS.Api.Microsoft
{
    public enum ThemeSize
    {
        TsMin = 0,
        TsTrue = 1,
        TsDraw = 2,
    }
}
