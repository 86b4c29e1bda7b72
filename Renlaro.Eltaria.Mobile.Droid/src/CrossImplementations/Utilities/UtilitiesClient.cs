/*
 * Vibrates the device and opens the user's mail app through a send intent inside a chooser. Both
 * operations log any exception instead of throwing it.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Android.Content;
using Android.OS;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.CrossPlugins.Utilities;

namespace Renlaro.Eltaria.Mobile.Droid.CrossImplementations.Utilities
{
    public class UtilitiesClient : IUtilitiesClient
    {
        public void Vibrate(int milliseconds)
        {
            try
            {
                var vibrator = AndroidService.Instance.Context.GetSystemService(Context.VibratorService) as Vibrator;
                // When the vibrator service is missing, nothing happens.
                vibrator?.Vibrate(milliseconds);
            }
            catch (Exception e)
            {
                AppLogger.Instance.TrackException(e);
            }
        }

        /// <summary>
        /// Opens the user's mail app with the mail written; a body that is not plain text is sent
        /// as HTML.
        /// </summary>
        public Task SendEmail(string subject, string body, List<string> recipients = null, bool usePlainText = true)
        {
            try
            {
                var intent = new Intent(Intent.ActionSend);
                intent.SetType(usePlainText ? "text/plain" : "text/html");
                intent.PutExtra(Intent.ExtraSubject, subject ?? string.Empty);
                intent.PutExtra(Intent.ExtraText, body ?? string.Empty);
                // Recipients go in as a string array; when the list is null, the intent names no
                // recipient.
                if (recipients != null)
                    intent.PutExtra(Intent.ExtraEmail, recipients.ToArray());

                // The chooser is titled with the subject and started from the top activity, or
                // from the application context with NewTask when there is none.
                var chooser = Intent.CreateChooser(intent, subject ?? string.Empty);
                var activity = AndroidService.Instance.CurrentTopActivity?.Activity;
                if (activity != null)
                {
                    activity.StartActivity(chooser);
                }
                else
                {
                    chooser.AddFlags(ActivityFlags.NewTask);
                    AndroidService.Instance.Context.StartActivity(chooser);
                }
            }
            catch (Exception e)
            {
                AppLogger.Instance.TrackException(e);
            }

            // A completed task is always returned, even after a logged failure, so awaiting it
            // only confirms the intent was handed off or the failure was logged.
            return Task.CompletedTask;
        }
    }
}
