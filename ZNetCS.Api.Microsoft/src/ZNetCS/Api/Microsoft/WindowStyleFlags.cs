/*
 * Style bits are stored as long, so WsPopup at 0x80000000 stays a positive value; several members
 * alias others instead of adding bits.
 */
namespace ZNetCS.Api.Microsoft
{
    public enum WindowStyleFlags : long
    {
        WsOverlapped = 0x00000000L,
        WsPopup = 0x80000000L,
        WsChild = 0x40000000L,
        WsMinimize = 0x20000000L,
        WsVisible = 0x10000000L,
        WsDisabled = 0x08000000L,
        WsClipSiblings = 0x04000000L,
        WsClipChildren = 0x02000000L,
        WsMaximize = 0x01000000L,
        WsCaption = 0x00C00000L,     // WS_BORDER or WS_DLGFRAME
        WsBorder = 0x00800000L,
        WsDlgFrame = 0x00400000L,
        WsVScroll = 0x00200000L,
        WsHScroll = 0x00100000L,
        WsSysMenu = 0x00080000L,
        WsThickFrame = 0x00040000L,
        WsGroup = 0x00020000L,
        WsTabStop = 0x00010000L,
        /// <summary>
        /// WsMinimizeBox and WsMaximizeBox reuse the bits of WsGroup and WsTabStop, so a set
        /// 0x00020000 cannot tell them apart.
        /// </summary>
        WsMinimizeBox = 0x00020000L,
        WsMaximizeBox = 0x00010000L,
        WsTiled = 0x00000000L,
        WsIconic = 0x20000000L,
        WsSizeBox = 0x00040000L,
        /// <summary>
        /// Works out to 0x80000000 | 0x00800000 | 0x00080000 = 0x80880000.
        /// </summary>
        WsPopupWindow = (WsPopup | WsBorder | WsSysMenu),
        /// <summary>
        /// 0x00cf0000 is WsCaption 0x00C00000 plus WsSysMenu, WsThickFrame, WsMinimizeBox and
        /// WsMaximizeBox.
        /// </summary>
        WsOverlappedWindow = 0x00cf0000L,
        WsTiledWindow = WsOverlappedWindow,
        WsChildWindow = 0x40000000L
    }
}
