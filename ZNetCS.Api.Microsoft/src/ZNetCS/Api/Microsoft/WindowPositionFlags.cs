/*
 * Position flags are single bits meant to be OR-ed together; two members alias others rather than
 * adding bits.
 */
namespace ZNetCS.Api.Microsoft
{
    public enum WindowPositionFlags
    {
        SwpNoSize = 0x0001,
        SwpNoMove = 0x0002,
        SwpNoZOrder = 0x0004,
        SwpNoRedraw = 0x0008,
        SwpNoActivate = 0x0010,
        SwpFrameChanged = 0x0020,
        SwpShowWindow = 0x0040,
        SwpHideWindow = 0x0080,
        SwpNoCopyBits = 0x0100,
        SwpNoOwnerZOrder = 0x0200,
        SwpNoSendChanging = 0x0400,
        /// <summary>
        /// SwpDrawFrame equals SwpFrameChanged and SwpNoReposition equals SwpNoOwnerZOrder, so
        /// combining either pair still sets only one bit.
        /// </summary>
        SwpDrawFrame = SwpFrameChanged,
        SwpNoReposition = SwpNoOwnerZOrder,
        SwpDeferErase = 0x2000,
        SwpAsyncWindowPos = 0x4000,
    }
}
