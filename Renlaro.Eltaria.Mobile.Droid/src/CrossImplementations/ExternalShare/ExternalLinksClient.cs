using Android.Content;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Eltaria.Mobile.Core.CrossPlugins.ExternalLinks;

namespace Renlaro.Eltaria.Mobile.Droid.CrossImplementations.ExternalShare
{
    /// <summary>
    /// Opens a social network's link in that network's app when it is installed, else in a custom
    /// tab. With no activity in front nothing opens.
    /// </summary>
    public class ExternalLinksClient : IExternalLinksClient
    {
        public void OpenTwitter(string link) => Open(link, "com.twitter.android");

        public void OpenFacebook(string link) => Open(link, "com.facebook.katana");

        public void OpenLinkedIn(string link) => Open(link, "com.linkedin.android");

        public void OpenYammer(string link) => Open(link, "com.yammer.v1");

        void Open(string link, string appPackage)
        {
            var activity = AndroidService.Instance.CurrentTopActivity?.Activity;
            if (activity == null || string.IsNullOrWhiteSpace(link))
                return;

            if (activity.IsApplicationAvailable(appPackage))
            {
                var intent = new Intent(Intent.ActionView, Android.Net.Uri.Parse(link));
                intent.SetPackage(appPackage);
                activity.StartActivity(intent);
                return;
            }

            activity.OpenUrlCustomTab(link);
        }
    }
}
