/*
 * Progress part codes 1 to 4; each Vert variant follows its base part.
 */
namespace ZNetCS.Api.Microsoft
{
    public enum ThemeProgressPart
    {
        PpBar = 1,
        PpBarVert = 2,
        PpChunk = 3,
        PpChunkVert = 4,
    }
}
