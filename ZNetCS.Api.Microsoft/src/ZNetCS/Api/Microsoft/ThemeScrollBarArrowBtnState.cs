/*
 * Arrow button states come in blocks of four per direction (up 1–4, down 5–8, left 9–12, right
 * 13–16), each ordered normal, hot, pressed, disabled.
 */
namespace ZNetCS.Api.Microsoft
{
    public enum ThemeScrollBarArrowBtnState
    {
        AbsUpNormal = 1,
        AbsUpHot = 2,
        AbsUpPressed = 3,
        AbsUpDisabled = 4,
        AbsDownNormal = 5,
        AbsDownHot = 6,
        AbsDownPressed = 7,
        AbsDownDisabled = 8,
        AbsLeftNormal = 9,
        AbsLeftHot = 10,
        AbsLeftPressed = 11,
        AbsLeftDisabled = 12,
        AbsRightNormal = 13,
        AbsRightHot = 14,
        AbsRightPressed = 15,
        AbsRightDisabled = 16,
    }
}
