/*
 * Taskbar part codes: backgrounds 1–4 and sizing bars 5–8, both in bottom, right, top, left order.
 */
namespace ZNetCS.Api.Microsoft
{
    public enum ThemeTaskBarPart
    {
        TbpBackgroundBottom = 1,
        TbpBackgroundRight = 2,
        TbpBackgroundTop = 3,
        TbpBackgroundLeft = 4,
        TbpSizingBarBottom = 5,
        TbpSizingBarRight = 6,
        TbpSizingBarTop = 7,
        TbpSizingBarLeft = 8,
    }
}
