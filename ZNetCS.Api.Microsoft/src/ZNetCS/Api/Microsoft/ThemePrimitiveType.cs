/*
 * Type codes numbered consecutively from 201 to 211; default(ThemePrimitiveType) is zero, which
 * names no member.
 */
namespace ZNetCS.Api.Microsoft
{
    public enum ThemePrimitiveType
    {
        TmtString = 201,
        TmtInt = 202,
        TmtBool = 203,
        TmtColor = 204,
        TmtMargins = 205,
        TmtFileName = 206,
        TmtSize = 207,
        TmtPosition = 208,
        TmtRect = 209,
        TmtFont = 210,
        TmtIntList = 211,
    }
}
