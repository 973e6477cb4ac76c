/*
 * Standard states mirror the balloon ones: 1 normal, 2 link.
 */
namespace ZNetCS.Api.Microsoft
{
    public enum ThemeToolTipStandardState
    {
        TtssNormal = 1,
        TtssLink = 2,
    }
}
