/*
 * Shadow kinds start at zero, so default(ThemeTextShadowType) is TstNone.
 */
namespace ZNetCS.Api.Microsoft
{
    public enum ThemeTextShadowType
    {
        TstNone = 0,
        TstSingle = 1,
        TstContinuous = 2,
    }
}
