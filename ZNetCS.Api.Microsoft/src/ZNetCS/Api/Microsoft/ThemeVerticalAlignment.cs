/*
 * Alignment values start at zero, so default(ThemeVerticalAlignment) is VaTop.
 */
namespace ZNetCS.Api.Microsoft
{
    public enum ThemeVerticalAlignment
    {
        VaTop = 0,
        VaCenter = 1,
        VaBottom = 2,
    }
}
