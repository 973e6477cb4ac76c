/*
 * Tree view part codes 1 to 3; zero names no part.
 */
namespace ZNetCS.Api.Microsoft
{
    public enum ThemeTreeViewPart
    {
        TvpTreeItem = 1,
        TvpGlyph = 2,
        TvpBranch = 3,
    }
}
