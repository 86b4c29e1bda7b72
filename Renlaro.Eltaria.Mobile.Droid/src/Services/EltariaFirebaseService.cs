/*
 * Receives Firebase pushes and token changes, and keeps the device's Azure Notification Hubs
 * registration in step with the stored push tags. A new token triggers RegisterToServer, which
 * registers with the configured hub, or unregisters instead when no tags are stored. Each incoming
 * message goes from OnMessageReceived to SendNotification. It reads the data fields, may
 * acknowledge receipt to the API, and picks a builder from _notificationBuilders by message type.
 * It then updates badge counters, depending on foreground state and company, and posts the
 * notification under an id derived from NotifId. PushTags keeps the tag list in Preferences as
 * JSON.
 */
using Android.App;
using Firebase.Messaging;
using Newtonsoft.Json;
using Eltaria.Mobile.Client;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Common.Configuration;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.Services.ExternalActivation;
using Eltaria.Mobile.Core.Services.Notifications;
using Eltaria.Mobile.Core.SignalRMessageBus;
using Renlaro.Eltaria.Mobile.Droid.CrossImplementations.Badge;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Services.NotificationBuilders;
using Eltaria.Notifications.ToastEngine.Core;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using WindowsAzure.Messaging;
using Xamarin.Essentials;

namespace Renlaro.Eltaria.Mobile.Droid.Services
{
    [Service]
    [IntentFilter(new[] { "com.google.firebase.MESSAGING_EVENT" })]
    [IntentFilter(new[] { "com.google.firebase.INSTANCE_ID_EVENT" })]
    public class EltariaFirebaseService : FirebaseMessagingService
    {
        private const string LogTag = "EltariaFirebaseMessagingService ";

        // SendNotification takes the first builder that supports the message type.
        // DefaultNotificationBuilder accepts every type except Conversation, and
        // ConversationNotificationBuilder accepts only Conversation, so each type matches exactly
        // one entry and the lookup never yields null.
        private static IList<INotificationBuilder> _notificationBuilders = new List<INotificationBuilder>()
        {
             new DefaultNotificationBuilder(),
             new ConversationNotificationBuilder(),
        };


        public override void OnNewToken(string token)
        {
            // Registration runs on a thread-pool task so this callback returns at once.
            Task.Run(() => RegisterToServer(this));
        }


        // async void: callers cannot await completion, and exceptions are caught and logged inside
        // rather than propagated.
        public static async void RegisterToServer(Android.Content.Context context)
        {
            try
            {
                var tags = PushTags;
                // With no stored tags the device should get no pushes, so any existing
                // registration is removed instead.
                if (tags == null || tags.Count == 0)
                {
                    UnregisterFromServer(context);
                    return;
                }

                // The await below waits on this TaskCompletionSource, which is handed to the
                // listener attached to the Java task returned by GetToken.
                var completion = new TaskCompletionSource<Java.Lang.Object>();
                var firebaseServiceCompleteListener = new FirebaseServiceCompleteListener(completion);
                FirebaseMessaging.Instance.GetToken().AddOnCompleteListener(firebaseServiceCompleteListener);
                Java.Lang.Object res = await completion.Task;

                string token = res.ToString();
                // Without a token nothing is registered and nothing is logged.
                if (string.IsNullOrEmpty(token))
                {
                    return;
                }

                // When the configured hub differs from the AzureNotifHub default by name or
                // connection string, the device is first removed from the default hub so it is not
                // registered with both. A failure there is logged and registration still goes
                // ahead.
                if (NotificationHubService.NotificationHubName != AzureNotifHub.NotificationHubName ||
                    NotificationHubService.NotificationHubConnectionString != AzureNotifHub.ListenConnectionString)
                {
                    try
                    {
                        using var veltaLixNotifHub = new NotificationHub(AzureNotifHub.NotificationHubName, AzureNotifHub.ListenConnectionString, context);
                        veltaLixNotifHub.Unregister();
                    }
                    catch (Exception ex)
                    {
                        AppLogger.Instance?.TrackException(ex);
                    }
                }
                using (var hub = new NotificationHub(NotificationHubService.NotificationHubName, NotificationHubService.NotificationHubConnectionString, context))
                {
                    // Registers the token with the configured hub, passing the stored tags as a
                    // new array built by the collection expression; the hub object is disposed
                    // right after.
                    var regID = hub.Register(token, [.. tags]).RegistrationId;
                }
            }
            catch (Exception ex)
            {
                AppLogger.Instance?.TrackException(ex);
            }


        }

        // Called by RegisterToServer when no tags are stored; each failure is logged and never
        // rethrown.
        public static void UnregisterFromServer(Android.Content.Context context)
        {
            // Same hub comparison as in registration; when the hubs differ, both are unregistered
            // here.
            if (NotificationHubService.NotificationHubName != AzureNotifHub.NotificationHubName ||
                NotificationHubService.NotificationHubConnectionString != AzureNotifHub.ListenConnectionString)
            {
                try
                {
                    using (var configuredHub = new NotificationHub(NotificationHubService.NotificationHubName, NotificationHubService.NotificationHubConnectionString, context))
                    {
                        configuredHub.Unregister();
                    }
                    using (var veltaLixNotifHub = new NotificationHub(AzureNotifHub.NotificationHubName, AzureNotifHub.ListenConnectionString, context))
                    {
                        veltaLixNotifHub.Unregister();
                    }
                }
                catch (Exception ex)
                {
                    AppLogger.Instance?.TrackException(ex);
                }
            }
            else
            {
                try
                {
                    // Both settings name the same hub, so one unregister covers it.
                    using var hub = new NotificationHub(NotificationHubService.NotificationHubName, NotificationHubService.NotificationHubConnectionString, context);
                    hub.Unregister();
                }
                catch (Exception ex)
                {
                    AppLogger.Instance?.TrackException(ex);
                }
            }

        }

        public override async void OnMessageReceived(RemoteMessage message)
        {
            // SendNotification catches and logs its own exceptions, so the await here only orders
            // the work within this call.
            await SendNotification(message.Data);
        }


        // Every field is read with TryGetValue, so a missing key leaves its variable null. The
        // parsers below then fall back to Classic, and later steps run with those defaults.
        private async Task SendNotification(IDictionary<string, string> messageBody)
        {

            try
            {
                var notificationManager = NotificationManager.FromContext(this);

                messageBody.TryGetValue("title", out string title);
                messageBody.TryGetValue("eltariaData", out string socParams);
                messageBody.TryGetValue("message", out string message);
                messageBody.TryGetValue("notifid", out string notifIdString);
                messageBody.TryGetValue("messagetype", out string messageTypeString);
                messageBody.TryGetValue("payload", out string payload);
                messageBody.TryGetValue("notificationchanneltype", out string notIficationChannelTypeString);
                messageBody.TryGetValue("acknowledgeonreceive", out string acknowledgeOnReceiveString);


                var messageType = messageTypeString.ToHubMessageType();
                var notificationChannelType = notIficationChannelTypeString.ToNotificationChannelType();
                var externalParams = ExternalActivationUtils.GetToastInfo(socParams);

                // The Android id is the hash of NotifId, so pushes with the same NotifId share one
                // id. A later Notify replaces the earlier notification, ResetBadge cancels it, and
                // ConversationNotificationBuilder finds it to append messages.
                int notificationId = externalParams.NotifId.GetHashCode();

                var acknowledgeOnReceive = false;
                try
                {
                    if (acknowledgeOnReceiveString.IsNotNullOrWhiteSpace())
                    {
                        // The parsed value is used; unparsable text gives false.
                        bool.TryParse(acknowledgeOnReceiveString, out acknowledgeOnReceive);
                        if (acknowledgeOnReceive)
                        {
                            // Sets up the app's device, version, API security and client state
                            // before the acknowledge call, which sends the CompanyId and NotifId
                            // taken from eltariaData. Any failure is logged, and the notification
                            // below is still shown.
                            EltariaApp.Instance.CurrentDevice = new global::Eltaria.Mobile.Common.Models.Devices.DeviceDetails();
                            EltariaApp.Instance.CurrentVersion = CurrentVersion.GetCurrentVersion(EltariaApp.Instance.CurrentDevice);

                            EltariaApiSecurity.Instance.Initialize(EltariaApp.Instance.CurrentVersion.VersionId, EltariaApp.Instance.CurrentDevice.Os);
                            EltariaClient.Instance.SetClientState(true);

                            await global::Eltaria.Mobile.Client.EltariaApiClient.Client.ApiHttpClient.Instance.AcknowledgeNotification(externalParams.CompanyId, externalParams.NotifId);
                        }
                    }
                }
                catch (Exception ex)
                {
                    AppLogger.Instance.TrackException(ex, null);
                }


                // ResetBadge only clears the notification with this id and posts nothing new.
                if (messageType == HubMessageType.ResetBadge)
                {
                    notificationManager.Cancel(notificationId);
                    return;
                }

                // Tapping opens SplashScreen with the raw eltariaData string. Android compares
                // action but not extras when matching PendingIntents, so the tick-based action
                // keeps request code 0 from reusing an earlier intent.
                var notIntent = new Android.Content.Intent(ApplicationContext, typeof(SplashScreen));
                notIntent.SetAction($"NotifCall-{DateTime.Now.Ticks}");
                notIntent.PutExtra("socParams", socParams);
                // OneShot: the pending intent can be sent only once.
                var pendingIntent = PendingIntent.GetActivity(this, 0, notIntent, PendingIntentFlags.OneShot);

                var colors = new global::Eltaria.Mobile.Common.Configuration.Colors.CustomColors();

                var builder = _notificationBuilders.FirstOrDefault(b => b.Supports(messageType));
                // The theme's primary background color becomes the accent; this call can block
                // while the large icon loads.
                var notificationBuilded = builder.Build(notificationManager, this, notificationId, title, message, colors.PrimaryBackgroundColor.ToAndroidColor(), pendingIntent, externalParams, payload);


                // App not in the foreground: only the badge is incremented. Foreground but on
                // another company: the badge is incremented and the new count is published on the
                // message bus. Foreground on the same company: no counter changes.
                if (!IsAppRunning())
                {
                    HandleBadgeIncrement(notificationChannelType, externalParams);
                }
                else if (!IsSameCompany(externalParams.CompanyId))
                {
                    HandleBadgeIncrement(notificationChannelType, externalParams);

                    var badgeClient = new BadgeIconClient();

                    // Classic publishes the company's notification count and Chat the company's
                    // chat count; other channel types publish nothing.
                    if (notificationChannelType == NotificationChannelType.Classic)
                    {
                        var counter = badgeClient.GetNotificationBadgeValue(externalParams.CompanyId);
                        SignalRMessageBus.Instance.NotificationCounterMessageReceived(externalParams.CompanyId, counter);
                    }
                    else if (notificationChannelType == NotificationChannelType.Chat)
                    {
                        var counter = badgeClient.GetChatBadgeValue(externalParams.CompanyId);
                        SignalRMessageBus.Instance.ChatCounterMessageReceived(externalParams.CompanyId, counter);
                    }
                }

                // Reached by every message except ResetBadge; Dispose releases the managed wrapper
                // only after the manager has been given the notification.
                notificationManager.Notify(notificationId, notificationBuilded);

                notificationBuilded.Dispose();
            }
            catch (Exception ex)
            {
                // Failures are logged with exception details, and the push shows no notification.
                AppLogger.Instance?.TrackException(ex, new Dictionary<string, string>
                {
                    { "Type", ex.GetType().FullName },
                    { "Message", ex.Message },
                    { "TargetSite", ex.TargetSite.ToString() },
                    { "Source", ex.Source },
                    { "StackTrace", ex.StackTrace }
                });
            }
        }


        // Classic increments the company's notification badge, Chat the badge of the room given by
        // RoomId; any other channel type leaves badges unchanged.
        private static void HandleBadgeIncrement(NotificationChannelType notificationChannelType, ExternalActivationUtils.ToastInfo externalParams)
        {
            if (notificationChannelType == NotificationChannelType.Classic)
            {
                var badgeClient = new BadgeIconClient();
                badgeClient.IncrementNotificationBadge(externalParams.CompanyId);
            }
            else if (notificationChannelType == NotificationChannelType.Chat)
            {
                var roomId = externalParams.RoomId;

                var badgeClient = new BadgeIconClient();
                badgeClient.IncrementRoomBadge(externalParams.CompanyId, roomId);
            }
        }


        /// <summary>
        ///     Gets or sets the push tags.
        /// </summary>
        /// <value>
        ///     The push tags.
        /// </value>
        public static List<string> PushTags
        {
            // Reads the tag list back from its JSON in Preferences; unreadable JSON gives an empty
            // list. RegisterToServer treats a null result and an empty one alike.
            get
            {
                try
                {
                    return JsonConvert.DeserializeObject<List<string>>(Preferences.Get("pushtagslist_setting", string.Empty));
                }
                catch
                {
                    return [];
                }
            }
            // A null list, or one that fails to serialize, stores an empty string in place of the
            // JSON.
            set
            {
                try
                {
                    if (value != null)
                    {
                        var jsonString = JsonConvert.SerializeObject(value);
                        Preferences.Set("pushtagslist_setting", jsonString);
                    }
                    else
                    {
                        Preferences.Set("pushtagslist_setting", string.Empty);
                    }
                }
                catch
                {
                    Preferences.Set("pushtagslist_setting", string.Empty);
                }
            }
        }



        // Looks only at the first entry of the running processes list: true when its name equals
        // this package, ignoring case, and its importance is Foreground.
        private bool IsAppRunning()
        {
            var runningProcesses = ((ActivityManager)GetSystemService(ActivityService)).RunningAppProcesses;

            var isRunning = false;
            if (runningProcesses.ElementAt(0).ProcessName.Equals(PackageName, StringComparison.InvariantCultureIgnoreCase) && runningProcesses.ElementAt(0).Importance == Importance.Foreground)
            {
                isRunning = true;
            }

            return isRunning;
        }

        // False when no company is selected; otherwise compares the selected company's id with the
        // push's CompanyId.
        private bool IsSameCompany(Guid toastCompanyId)
        {
            return EltariaApp.Instance.CurrentCompany != null && EltariaApp.Instance.CurrentCompany.Id == toastCompanyId;
        }
    }

}
