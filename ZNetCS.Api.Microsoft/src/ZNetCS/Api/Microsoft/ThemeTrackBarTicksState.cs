/*
 * Single-member enum: only 1 is named, any other value is unnamed.
 */
namespace ZNetCS.Api.Microsoft
{
    public enum ThemeTrackBarTicksState
    {
        TssNormal = 1,
    }
}
