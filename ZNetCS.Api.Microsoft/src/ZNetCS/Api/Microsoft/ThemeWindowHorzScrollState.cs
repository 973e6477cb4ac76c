/*
 * Horizontal scroll states 1 to 4, ordered normal, hot, pushed, disabled.
 */
namespace ZNetCS.Api.Microsoft
{
    public enum ThemeWindowHorzScrollState
    {
        HssNormal = 1,
        HssHot = 2,
        HssPushed = 3,
        HssDisabled = 4,
    }
}
