/*
 * Task band part codes 1 to 3; zero names no part.
 */
namespace ZNetCS.Api.Microsoft
{
    public enum ThemeTaskBandPart
    {
        TdpGroupCount = 1,
        TdpFlashButton = 2,
        TdpFlashButtonGroupMenu = 3,
    }
}
