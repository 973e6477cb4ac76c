/*
 * Spin part codes 1 to 4; the Horz variants follow the plain ones.
 */
namespace ZNetCS.Api.Microsoft
{
    public enum ThemeSpinPart
    {
        SpnpUp = 1,
        SpnpDown = 2,
        SpnpUpHorz = 3,
        SpnpDownHorz = 4,
    }
}
