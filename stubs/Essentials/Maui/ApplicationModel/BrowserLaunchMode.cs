// Stand-in for Microsoft.Maui.ApplicationModel's BrowserLaunchMode: inside the app or in the
// system browser.
namespace Microsoft.Maui.ApplicationModel
{
    public enum BrowserLaunchMode
    {
        SystemPreferred,
        External
    }
}
