/*
 * Window part codes run from 1 to 37 without gaps: captions, frame edges, buttons, scroll pieces,
 * dialog, then sizing templates. Captions and frame edges each pair a normal member with a Small
 * one.
 */
namespace ZNetCS.Api.Microsoft
{
    public enum ThemeWindowPart
    {
        WpCaption = 1,
        WpSmallCaption = 2,
        WpMinCaption = 3,
        WpSmallMinCaption = 4,
        WpMaxCaption = 5,
        WpSmallMaxCaption = 6,
        WpFrameLeft = 7,
        WpFrameRight = 8,
        WpFrameBottom = 9,
        WpSmallFrameLeft = 10,
        WpSmallFrameRight = 11,
        WpSmallFrameBottom = 12,
        /// <summary>
        /// Buttons 13–24 mostly alternate a plain and an Mdi variant; close has three variants and
        /// max only one.
        /// </summary>
        WpSysButton = 13,
        WpMdiSysButton = 14,
        WpMinButton = 15,
        WpMdiMinButton = 16,
        WpMaxButton = 17,
        WpCloseButton = 18,
        WpSmallCloseButton = 19,
        WpMdiCloseButton = 20,
        WpRestoreButton = 21,
        WpMdiRestoreButton = 22,
        WpHelpButton = 23,
        WpMdiHelpButton = 24,
        WpHorzScroll = 25,
        WpHorzThumb = 26,
        WpVertScroll = 27,
        WpVertThumb = 28,
        WpDialog = 29,
        /// <summary>
        /// Sizing templates 30–37 alternate a normal and a Small form for the caption and each
        /// frame edge.
        /// </summary>
        WpCaptionSizingTemplate = 30,
        WpSmallCaptionSizingTemplate = 31,
        WpFrameLeftSizingTemplate = 32,
        WpSmallFrameLeftSizingTemplate = 33,
        WpFrameRightSizingTemplate = 34,
        WpSmallFrameRightSizingTemplate = 35,
        WpFrameBottomSizingTemplate = 36,
        WpSmallFrameBottomSizingTemplate = 37,
    }
}
