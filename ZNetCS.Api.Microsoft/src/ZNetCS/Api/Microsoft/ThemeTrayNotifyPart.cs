/*
 * Tray part codes: 1 is TnpBackground, 2 is TnpAnimBackground; zero unnamed.
 */
namespace ZNetCS.Api.Microsoft
{
    public enum ThemeTrayNotifyPart
    {
        TnpBackground = 1,
        TnpAnimBackground = 2,
    }
}
