/*
 * Vertical scroll states 1 to 4, ordered normal, hot, pushed, disabled.
 */
namespace ZNetCS.Api.Microsoft
{
    public enum ThemeWindowVertScrollState
    {
        VssNormal = 1,
        VssHot = 2,
        VssPushed = 3,
        VssDisabled = 4,
    }
}
