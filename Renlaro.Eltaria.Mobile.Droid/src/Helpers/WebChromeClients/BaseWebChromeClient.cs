using Android.Webkit;

namespace Renlaro.Eltaria.Mobile.Droid.Helpers.WebChromeClients
{
    /// <summary>
    /// The chrome client the app's web pages derive theirs from.
    /// </summary>
    public class BaseWebChromeClient : WebChromeClient
    {
    }
}
