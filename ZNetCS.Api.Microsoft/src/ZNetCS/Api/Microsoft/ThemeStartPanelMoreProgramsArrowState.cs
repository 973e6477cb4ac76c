/*
 * Arrow states 1 to 3, numbered like the logoff button states.
 */
namespace ZNetCS.Api.Microsoft
{
    public enum ThemeStartPanelMoreProgramsArrowState
    {
        SpsNormal = 1,
        SpsHot = 2,
        SpsPressed = 3,
    }
}
