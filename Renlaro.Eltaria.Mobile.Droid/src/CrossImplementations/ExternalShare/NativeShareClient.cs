/*
 * Shares a title and link as a plain-text send intent wrapped in a system chooser titled with the
 * title. The chooser is started from the current top activity when one exists, otherwise from the
 * application context.
 */
using Android.Content;
using Eltaria.Mobile.Core.CrossPlugins.ExternalShare;

namespace Renlaro.Eltaria.Mobile.Droid.CrossImplementations.ExternalShare
{
    /// <summary>
    /// Shares a link through Android's share sheet, the title heading the chooser.
    /// </summary>
    public class NativeShareClient : INativeShareClient
    {
        public void Share(string title, string url)
        {
            var intent = new Intent(Intent.ActionSend);
            intent.SetType("text/plain");
            intent.PutExtra(Intent.ExtraSubject, title);
            intent.PutExtra(Intent.ExtraText, url);

            var chooser = Intent.CreateChooser(intent, title);
            var activity = AndroidService.Instance.CurrentTopActivity?.Activity;
            if (activity != null)
            {
                activity.StartActivity(chooser);
                return;
            }

            // Starting an activity from a non-activity context requires the NewTask flag.
            chooser.AddFlags(ActivityFlags.NewTask);
            AndroidService.Instance.Context.StartActivity(chooser);
        }
    }
}
