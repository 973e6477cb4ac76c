/*
 * Status part codes 1 to 3; zero names no part.
 */
namespace ZNetCS.Api.Microsoft
{
    public enum ThemeStatusPart
    {
        SpPane = 1,
        SpGripperPane = 2,
        SpGripper = 3,
    }
}
