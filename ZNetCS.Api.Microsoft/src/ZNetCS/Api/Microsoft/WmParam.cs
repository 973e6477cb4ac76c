/*
 * Holds two enums: extended window style bits, and a WmParam pair of single-bit values 1 and 2.
 */
namespace ZNetCS.Api.Microsoft
{
    public enum WindowExtStyleFlags
    {
        WsExDlgModalFrame = 0x00000001,
        WsExNoParentNotify = 0x00000004,
        WsExTopMost = 0x00000008,
        WsExAcceptFiles = 0x00000010,
        WsExTransparent = 0x00000020,
        WsExMdiChild = 0x00000040,
        WsExToolWindow = 0x00000080,
        WsExWindowEdge = 0x00000100,
        WsExClientEdge = 0x00000200,
        WsExContextHelp = 0x00000400,
        WsExRight = 0x00001000,
        /// <summary>
        /// WsExLeft, WsExLtrReading and WsExRightScrollBar are zero, so they are the defaults and a
        /// bit test can never detect them.
        /// </summary>
        WsExLeft = 0x00000000,
        WsExRtlReading = 0x00002000,
        WsExLtrReading = 0x00000000,
        WsExLeftScrollBar = 0x00004000,
        WsExRightScrollBar = 0x00000000,
        WsExControlParent = 0x00010000,
        WsExStaticEdge = 0x00020000,
        WsExAppWindow = 0x00040000,
        /// <summary>
        /// Works out to 0x100 | 0x200 = 0x300.
        /// </summary>
        WsExOverlappedWindow = (WsExWindowEdge | WsExClientEdge),
        /// <summary>
        /// Combined value: 0x100 | 0x80 | 0x08 = 0x188.
        /// </summary>
        WsExPaletteWindow = (WsExWindowEdge | WsExToolWindow | WsExTopMost),
        WsExLayered = 0x00080000
    }

    /// <summary>
    /// Values 1 and 2 are separate bits, so both can be set at once as 3.
    /// </summary>
    public enum WmParam
    {
        MkLButton = 1,
        MkRButton = 2,
    }
}
