/*
 * Rebar part codes 1 to 5; each Vert variant follows its base part.
 */
namespace ZNetCS.Api.Microsoft
{
    public enum ThemeRebarPart
    {
        RpGripper = 1,
        RpGripperVert = 2,
        RpBand = 3,
        RpChevron = 4,
        RpChevronVert = 5,
    }
}
