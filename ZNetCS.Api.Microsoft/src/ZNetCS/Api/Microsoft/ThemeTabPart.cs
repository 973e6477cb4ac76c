/*
 * Tab part codes 1 to 10; values 5–8 repeat the edge pattern of 1–4 for top tabs, then pane and
 * body follow.
 */
namespace ZNetCS.Api.Microsoft
{
    public enum ThemeTabPart
    {
        TabpTabItem = 1,
        TabpTabItemLeftEdge = 2,
        TabpTabItemRightEdge = 3,
        TabpTabItemBothEdge = 4,
        TabpTopTabItem = 5,
        TabpTopTabItemLeftEdge = 6,
        TabpTopTabItemRightEdge = 7,
        TabpTopTabItemBothEdge = 8,
        TabpPane = 9,
        TabpBody = 10,
    }
}
