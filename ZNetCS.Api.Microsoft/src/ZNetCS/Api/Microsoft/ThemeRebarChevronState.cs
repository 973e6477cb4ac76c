/*
 * Chevron states 1 to 3; zero is not a named value.
 */
namespace ZNetCS.Api.Microsoft
{
    public enum ThemeRebarChevronState
    {
        ChevsNormal = 1,
        ChevsHot = 2,
        ChevsPressed = 3,
    }
}
