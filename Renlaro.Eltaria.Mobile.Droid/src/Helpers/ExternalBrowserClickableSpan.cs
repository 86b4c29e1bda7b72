/*
 * A clickable text span that, when tapped, opens its stored link through the shared web browser
 * service and logs any failure instead of letting the click throw.
 */
using Android.Text.Style;
using Android.Views;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.CrossPlugins;
using System;

namespace Renlaro.Eltaria.Mobile.Droid.Helpers
{
    public class ExternalBrowserClickableSpan : ClickableSpan
    {
        /// <summary>
        /// Stored as given; null or malformed links are not checked here.
        /// </summary>
        readonly string _link;

        public ExternalBrowserClickableSpan(string link)
        {
            _link = link;
        }

        public override void OnClick(View widget)
        {
            try
            {
                XService.Instance.WebBrowser.ShowWebPage(_link);
            }
            catch (Exception ex)
            {
                AppLogger.Instance.TrackException(ex);
            }
        }
    }
}
