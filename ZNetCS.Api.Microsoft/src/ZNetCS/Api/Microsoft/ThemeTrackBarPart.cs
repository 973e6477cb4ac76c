/*
 * Trackbar part codes 1 to 10: tracks 1–2, thumb variants 3–8, tics 9–10.
 */
namespace ZNetCS.Api.Microsoft
{
    public enum ThemeTrackBarPart
    {
        TkpTrack = 1,
        TkpTrackVert = 2,
        TkpThumb = 3,
        TkpThumbBottom = 4,
        TkpThumbTop = 5,
        TkpThumbVert = 6,
        TkpThumbLeft = 7,
        TkpThumbRight = 8,
        TkpTics = 9,
        TkpTicsVert = 10,
    }
}
