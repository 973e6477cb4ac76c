/*
 * Scaling kinds start at zero, so the default value is TsstNone.
 */
namespace ZNetCS.Api.Microsoft
{
    public enum ThemeTrueSizeScalingType
    {
        TsstNone = 0,
        TsstSize = 1,
        TsstDpi = 2,
    }
}
