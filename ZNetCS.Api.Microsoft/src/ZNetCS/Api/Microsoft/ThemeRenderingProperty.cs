/*
 * Rendering property codes run from 4001 to 4015 with no gaps, so the range check 4001–4015 covers
 * every member; zero names none.
 */
namespace ZNetCS.Api.Microsoft
{
    public enum ThemeRenderingProperty
    {
        TmtBgType = 4001,
        TmtBorderType = 4002,
        TmtFillType = 4003,
        TmtSizingType = 4004,
        TmtHAlign = 4005,
        TmtContentAlignment = 4006,
        TmtVAlign = 4007,
        TmtOffsetType = 4008,
        TmtIconEffect = 4009,
        TmtTextShadowType = 4010,
        TmtImageLayout = 4011,
        TmtGlyphType = 4012,
        TmtImageSelectType = 4013,
        TmtGlyphFontSizingType = 4014,
        TmtTrueSizeScalingType = 4015,
    }
}
