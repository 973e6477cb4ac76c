/*
 * Toolbar states 1 to 6, with checked and hot-checked last.
 */
namespace ZNetCS.Api.Microsoft
{
    public enum ThemeToolBarState
    {
        TsNormal = 1,
        TsHot = 2,
        TsPressed = 3,
        TsDisabled = 4,
        TsChecked = 5,
        TsHotChecked = 6,
    }
}
