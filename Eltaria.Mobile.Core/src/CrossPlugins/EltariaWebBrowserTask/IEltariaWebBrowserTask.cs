/*
 * Contract for opening web pages, optionally in an external browser, and for opening an app URL
 * with a fallback URL.
 */
namespace Eltaria.Mobile.Core.CrossPlugins.EltariaWebBrowserTask
{
    public interface IEltariaWebBrowserTask
    {
        void ShowWebPage(string url);

        void ShowWebPage(string url, bool forceExternalBrowser);

        void OpenApp(string url, string fallbackUrl);
    }
}
