/*
 * Start panel part codes 1 to 11; each list part is immediately followed by its separator part.
 */
namespace ZNetCS.Api.Microsoft
{
    public enum ThemeStartPanelPart
    {
        SppUserPane = 1,
        SppMorePrograms = 2,
        SppMoreProgramsArrow = 3,
        SppProgList = 4,
        SppProgListSeparator = 5,
        SppPlacesList = 6,
        SppPlacesListSeparator = 7,
        SppLogoff = 8,
        SppLogoffButtons = 9,
        SppUserPicture = 10,
        SppPreview = 11,
    }
}
