/*
 * Sizing modes start at zero; default(ThemeSizingType) is StTrueSize.
 */
namespace ZNetCS.Api.Microsoft
{
    public enum ThemeSizingType
    {
        StTrueSize = 0,
        StStretch = 1,
        StTile = 2,
    }
}
