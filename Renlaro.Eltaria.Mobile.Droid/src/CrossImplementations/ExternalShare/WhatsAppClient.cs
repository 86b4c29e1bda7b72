/*
 * Sends a URI's text straight to WhatsApp through a send intent limited to its package. The method
 * reports success as a boolean and never throws.
 */
using System;
using Android.Content;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.CrossPlugins.ExternalShare;

namespace Renlaro.Eltaria.Mobile.Droid.CrossImplementations.ExternalShare
{
    /// <summary>
    /// Hands a link to WhatsApp. False when WhatsApp is not installed or the share failed.
    /// </summary>
    public class WhatsAppClient : IWhatsAppClient
    {
        const string WhatsAppPackage = "com.whatsapp";

        public bool ShareContent(Uri content)
        {
            try
            {
                var activity = AndroidService.Instance.CurrentTopActivity?.Activity;
                // With no top activity, a null URI or WhatsApp not available, it returns false
                // without building an intent.
                if (activity == null || content == null || !activity.IsApplicationAvailable(WhatsAppPackage))
                    return false;

                var intent = new Intent(Intent.ActionSend);
                intent.SetType("text/plain");
                intent.PutExtra(Intent.ExtraText, content.ToString());
                // Restricting the intent to the package skips the chooser and sends it to WhatsApp
                // only.
                intent.SetPackage(WhatsAppPackage);
                activity.StartActivity(intent);
                return true;
            }
            catch (Exception e)
            {
                AppLogger.Instance.TrackException(e);
                return false;
            }
        }
    }
}
