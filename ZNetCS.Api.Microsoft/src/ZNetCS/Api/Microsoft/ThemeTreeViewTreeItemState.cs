/*
 * Tree item states 1 to 5, ending with selected-not-focus at 5.
 */
namespace ZNetCS.Api.Microsoft
{
    public enum ThemeTreeViewTreeItemState
    {
        TreisNormal = 1,
        TreisHot = 2,
        TreisSelected = 3,
        TreisDisabled = 4,
        TreisSelectedNotFocus = 5,
    }
}
