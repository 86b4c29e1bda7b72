/*
 * Turns one push data dictionary into a shown, extended or cancelled Android notification.
 * SendNotification reads the string fields and may acknowledge receipt. A Delete type cancels the
 * notification; any other type gets a one-shot activity intent, the first builder whose Supports
 * accepts the type, a badge update through PushUtils, and a post under an id derived from notifid.
 * Because the id is reused, ConversationNotificationBuilder can extend an earlier notification and
 * a later Delete can cancel it. Exceptions in the body are logged rather than propagated.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Media;
using Android.OS;
using Android.Runtime;
using Android.Service.Notification;
using Renlaro.Eltaria.Mobile.Droid.CrossImplementations.Badge;
using Renlaro.Eltaria.Mobile.Droid.Shared.NotificationBuilders;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Common.Configuration;
using Eltaria.Mobile.Common.Configuration.Colors;
using Eltaria.Mobile.Common.Models.Devices;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Common.Services.ExternalActivation;
using Eltaria.Mobile.Core.Services.ExternalActivation;
using Eltaria.Notifications.ToastEngine.Core;
using Renlaro.Eltaria.Mobile.Droid.Services;
using Newtonsoft.Json;
using Android.Net;
using Eltaria.Mobile.Client;
using Eltaria.DataObject.ApiClients;
using Eltaria.Mobile.Core.SignalRMessageBus;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.Companies;
using Xamarin.Essentials;
using ColorExtensions = Xamarin.Essentials.ColorExtensions;

namespace Renlaro.Eltaria.Mobile.Droid.Shared.Push
{
    public class MessageSenderService
    {
        /// <summary>
        /// Searched in order by Supports. The two builders accept complementary sets of types, so
        /// exactly one matches any type.
        /// </summary>
        private readonly IList<INotificationBuilder> _notificationBuilders;

        public MessageSenderService()
        {

            _notificationBuilders = new List<INotificationBuilder>
            {
                new DefaultNotificationBuilder(),
                new ConversationNotificationBuilder()
            };
        }

        public async Task SendNotification(IDictionary<string, string> messageBody, Context context)
        {
            try
            {
                var notificationManager = NotificationManager.FromContext(context);
                // Missing keys leave the variables null rather than failing; the enum conversions
                // below turn a null type into Local and Classic.
                messageBody.TryGetValue("title", out var title);
                messageBody.TryGetValue("eltariaData", out var socParams);
                messageBody.TryGetValue("message", out var message);
                messageBody.TryGetValue("notifid", out var notfId);
                messageBody.TryGetValue("messagetype", out var messageTypeString);
                messageBody.TryGetValue("payload", out var payload);
                messageBody.TryGetValue("notificationchanneltype", out var notificationChannelTypeString);
                messageBody.TryGetValue("acknowledgeonreceive", out var aknowledgeOnReceive);

                var messageType = messageTypeString.ToHubMessageType();
                var notificationChannelType = notificationChannelTypeString.ToNotificationChannelType();

                // The activation data from eltariaData supplies the company, notification and room
                // ids for acknowledgement and badges. The raw string also goes into the tapped
                // intent.
                var externalParams = ExternalActivationUtils.GetToastInfo(socParams);
                // The string hash of notifid becomes the Android notification id, so the same
                // notifid posts over, extends or cancels the same notification.
                var notificationId = notfId.GetHashCode();

                bool haveToAknowledge = false;
                try
                {
                    // Only "true", in any letter case, turns on acknowledgement, which is awaited
                    // before the notification is built. A failure is logged here and processing
                    // continues.
                    if (!String.IsNullOrWhiteSpace(aknowledgeOnReceive))
                    {
                        bool.TryParse(aknowledgeOnReceive.ToLower(), out haveToAknowledge);

                        if(haveToAknowledge)
                        {
                            //We aknowledge Reception now because this push will never produce a Toast displayed movement.
                            await PushUtils.AknowledgeNotification(externalParams.CompanyId, externalParams.NotifId);
                        }
                    }
                }
                catch(Exception ex)
                {
                    if(AppLogger.Instance != null)
                    {
                        AppLogger.Instance.TrackException(ex, null);
                    }
                }

                // Delete notification
                if (messageType == HubMessageType.Delete)
                {
                    // Delete skips building, badges and posting.
                    notificationManager.Cancel(notificationId);
                    return;
                }

                // The tick count makes each intent's data URI distinct. With request code 0 and
                // OneShot, this yields a new PendingIntent instead of one matching an earlier
                // notification's intent.
                var notificationIntent = new Intent(Intent.ActionView, Android.Net.Uri.Parse($"syvitec://eltariapush/{DateTime.Now.Ticks}"));
                notificationIntent.PutExtra("socParams", socParams);
                var pendingIntent = PendingIntent.GetActivity(context, 0, notificationIntent, PendingIntentFlags.OneShot);

                var customColors = new CustomColors();

                // Build notification
                var notificationBuilder = _notificationBuilders.FirstOrDefault(b => b.Supports(messageType));
                // The primary background color from CustomColors becomes the notification's accent
                // color.
                var notification = notificationBuilder.Build(notificationManager, context, notificationId,
                    title, message, ConvertAndroidColor(customColors.PrimaryBackgroundColor),
                    pendingIntent, externalParams, payload);

                // Badge manager
                PushUtils.HandleBadge(notificationChannelType, externalParams);

                // Notify
                notificationManager.Notify(notificationId, notification);
                // Notify has already handed the notification to the system, so the managed wrapper
                // can be released.
                notification.Dispose();
            }
            catch (System.Exception ex)
            {
                // Logging is skipped when no logger instance exists.
                AppLogger.Instance?.TrackException(ex, new Dictionary<string, string>
                {
                    {"Type", ex.GetType().FullName},
                    {nameof(ex.Message), ex.Message},
                    {nameof(ex.TargetSite), ex.TargetSite.ToString()},
                    {nameof(ex.Source), ex.Source},
                    {nameof(ex.StackTrace), ex.StackTrace}
                });
            }
        }

        /// <summary>
        /// Accepts hex with or without a leading '#'; for example, "336699" becomes "#336699"
        /// before FromHex reads it and it is converted to an Android color.
        /// </summary>
        private static Android.Graphics.Color ConvertAndroidColor(string hexColor)
        {
            // Check for leading #, and add one if it is missing
            if (!hexColor.Contains("#"))
                hexColor = "#" + hexColor;

            // We already have the string in ARGB with # in front, construct a Xamarin Color with it
            var xamarinColor = ColorConverters.FromHex(hexColor);
            
            return xamarinColor.ToPlatformColor();
        }
    }
}
