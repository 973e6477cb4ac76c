/*
 * A single string rendering code, 3201; the enum has one member.
 */
namespace ZNetCS.Api.Microsoft
{
    public enum ThemeStringRenderingProperty
    {
        TmtText = 3201,
    }
}
