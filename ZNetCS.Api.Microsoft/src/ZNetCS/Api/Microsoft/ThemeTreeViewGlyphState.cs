/*
 * Glyph states: 1 closed, 2 opened; zero names no state.
 */
namespace ZNetCS.Api.Microsoft
{
    public enum ThemeTreeViewGlyphState
    {
        GlpsClosed = 1,
        GlpsOpened = 2,
    }
}
