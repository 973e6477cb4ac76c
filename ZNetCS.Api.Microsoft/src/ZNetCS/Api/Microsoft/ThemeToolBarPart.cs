/*
 * Toolbar part codes 1 to 6; separators come last, the Vert variant after the plain one.
 */
namespace ZNetCS.Api.Microsoft
{
    public enum ThemeToolBarPart
    {
        TpButton = 1,
        TpDropDownButton = 2,
        TpSplitButton = 3,
        TpSplitButtonDropDown = 4,
        TpSeparator = 5,
        TpSeparatorVert = 6,
    }
}
