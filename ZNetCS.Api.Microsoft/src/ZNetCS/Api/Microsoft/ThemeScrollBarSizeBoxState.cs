/*
 * Size box alignment states: 1 for right, 2 for left.
 */
namespace ZNetCS.Api.Microsoft
{
    public enum ThemeScrollBarSizeBoxState
    {
        SzbRightAlign = 1,
        SzbLeftAlign = 2,
    }
}
