/*
 * Scroll bar part codes 1 to 10; horizontal and vertical pieces are separate members, not one
 * value plus an orientation.
 */
namespace ZNetCS.Api.Microsoft
{
    public enum ThemeScrollBarPart
    {
        SbpArrowBtn = 1,
        SbpThumbBtnHorz = 2,
        SbpThumbBtnVert = 3,
        SbpLowerTrackHorz = 4,
        SbpUpperTrackHorz = 5,
        SbpLowerTrackVert = 6,
        SbpUpperTrackVert = 7,
        SbpGripperHorz = 8,
        SbpGripperVert = 9,
        SbpSizeBox = 10,
    }
}
