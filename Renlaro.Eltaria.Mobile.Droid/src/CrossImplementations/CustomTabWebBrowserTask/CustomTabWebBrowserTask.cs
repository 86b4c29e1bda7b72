/*
 * Opens links on Android. A URL matching a known prefix goes to the installed app for that prefix,
 * and any other URL opens in a custom tab on the current top activity. One overload can force the
 * device browser, and OpenApp tries a deep link with a custom-tab fallback.
 */
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Eltaria.Mobile.Core.CrossPlugins.EltariaWebBrowserTask;

namespace Renlaro.Eltaria.Mobile.Droid.CrossImplementations.CustomTabWebBrowserTask
{
    public class CustomTabWebBrowserTask : IEltariaWebBrowserTask
    {
        /// <summary>
        /// Maps URL prefixes to the app package that should handle them.
        /// </summary>
        IDictionary<string, string> _appPackagesByProvider;

        public CustomTabWebBrowserTask()
        {
            _appPackagesByProvider = new Dictionary<string, string>
            {
                { "https://www.youtube.com", "com.google.android.youtube"},
                { "https://www.youtu.be", "com.google.android.youtube"},
                { "https://youtube.com", "com.google.android.youtube"},
                { "https://youtu.be", "com.google.android.youtube"}
            };
        }

        public void ShowWebPage(string url)
        {
            var topActivity = AndroidService.Instance.CurrentTopActivity;
            if (topActivity != null && topActivity.Activity != null)
            {
                var appPackage = string.Empty;
                var appPackagesByProviderKeys = _appPackagesByProvider.Keys.ToList();

                foreach (var providerKey in appPackagesByProviderKeys)
                {
                    if (url.StartsWith(providerKey))
                    {
                        appPackage = _appPackagesByProvider[providerKey];
                        break;
                    }
                }

                // The matched app is used only if it is installed; otherwise, or when nothing
                // matched, the link opens in a custom tab.
                if (appPackage != string.Empty && topActivity.Activity.IsApplicationAvailable(appPackage))
                {

                    var intent = new Intent(Intent.ActionView, Android.Net.Uri.Parse(url));
                    intent.SetPackage(appPackage);
                    topActivity.Activity.StartActivity(intent);
                    return;
                }

                topActivity.Activity.OpenUrlCustomTab(url);
            }
        }

        /// <summary>
        /// With forceExternalBrowser the page opens in the device's browser, not in a custom tab.
        /// </summary>
        public void ShowWebPage(string url, bool forceExternalBrowser)
        {
            var activity = AndroidService.Instance.CurrentTopActivity?.Activity;
            if (!forceExternalBrowser || activity == null)
            {
                ShowWebPage(url);
                return;
            }

            // A view intent with no package set lets the system choose the handler.
            activity.StartActivity(new Intent(Intent.ActionView, Android.Net.Uri.Parse(url)));
        }

        /// <summary>
        /// Needs a current top activity with its Activity set. Only ActivityNotFoundException is
        /// caught, which is raised when no app handles the deep link.
        /// </summary>
        public void OpenApp(string url, string fallbackUrl)
        {
            var isAppOpened = false;
            var topActivity = AndroidService.Instance.CurrentTopActivity;

            try
            {
                var deepLink = new Intent(Intent.ActionView, Android.Net.Uri.Parse(url));
                topActivity.Activity.StartActivity(deepLink);
                isAppOpened = true;
            }
            catch (ActivityNotFoundException)
            {
                isAppOpened = false;
            }

            if (!isAppOpened)
            {
                // Falls back to the url itself when no fallback is given.
                topActivity.Activity.OpenUrlCustomTab(string.IsNullOrEmpty(fallbackUrl) ? url : fallbackUrl);
            }
        }
    }
}
