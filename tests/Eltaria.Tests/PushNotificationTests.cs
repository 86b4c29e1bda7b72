/*
 * Follows a push from the hub listener to the launcher and back. AzureListener turns the push data
 * into a notification whose id is the hash of the notifid string. Tapping it starts an intent that
 * carries the eltariaData value as socParams, and the splash screen's intent handling turns that
 * intent into a push activation message. A second push with the same notifid and messagetype 1
 * removes the notification. WaitFor polls because the notification manager may change only after
 * OnPushNotificationReceived has returned.
 */
using Android.App;
using Android.Content;
using Eltaria.Mobile.Core.Messenging;
using Eltaria.Mobile.Core.Services.ExternalActivation;
using Renlaro.Eltaria.Mobile.Droid;
using Renlaro.Eltaria.Mobile.Droid.Extension.Google.Push;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Shared.Push;
using Renlaro.Eltaria.Mobile.Droid.SplashScreenInitModels.SplashScreenIntentHandlers;
using WindowsAzure.Messaging.NotificationHubs;
using Xunit;

namespace Eltaria.Tests
{
    /// <summary>
    /// A push as the hub's listener gets it: the notification shown carries the push's title and
    /// text on the loud channel, tapping it opens the launcher as a push activation with the push's
    /// parameters, and a later Delete push with the same notifid takes it away.
    /// </summary>
    public class PushNotificationTests
    {
        /// <summary>
        /// Wraps a plain dictionary as the INotificationMessage the listener reads its Data from.
        /// </summary>
        private sealed class Push : INotificationMessage
        {
            public Push(Dictionary<string, string> data) => Data = data;
            public IDictionary<string, string> Data { get; }
        }

        [Fact]
        public void PushShowsNotification_TapOpensItAsPushActivation_DeletePushRemovesIt()
        {
            var context = new ContextWrapper(null);
            var manager = NotificationManager.FromContext(context);
            var notifId = Guid.NewGuid();
            // The push parameters as a query string. They must come back unchanged as socParams on
            // the tapped intent.
            var socParams = $"notifId={notifId}&companyId={Guid.NewGuid()}";
            // With messagetype 0 the notification is shown. With channel type 0 it lands on
            // PushManager.ChannelId, which is checked below.
            var data = new Dictionary<string, string>
            {
                ["title"] = "Nouvelle publication", ["message"] = "Alice a publié un article", ["notifid"] = notifId.ToString(),
                ["messagetype"] = "0", ["notificationchanneltype"] = "0", ["eltariaData"] = socParams
            };

            new AzureListener().OnPushNotificationReceived(context, new Push(data));
            // The notification's id is the hash code of the notifid string, so that is how it is
            // found.
            var shown = WaitFor(() => manager.GetActiveNotifications().FirstOrDefault(n => n.Id == notifId.ToString().GetHashCode()));

            Assert.NotNull(shown);
            var notification = shown.Notification;
            Assert.Equal("Nouvelle publication", notification.Extras.GetString(Notification.ExtraTitle));
            Assert.Equal("Alice a publié un article", notification.Extras.GetString(Notification.ExtraText));
            Assert.Equal(PushManager.ChannelId, notification.ChannelId);

            int before;
            // Counts the intents started before the tap so only the tap's intent is taken. The
            // list is shared, hence the lock.
            lock (ContextWrapper.StartedIntents) before = ContextWrapper.StartedIntents.Count;
            notification.ContentIntent.Send();
            Intent tapped;
            lock (ContextWrapper.StartedIntents) tapped = ContextWrapper.StartedIntents.Skip(before).Single();
            Assert.Equal(socParams, tapped.GetStringExtra("socParams"));

            // A splash screen holding the tapped intent. The initialization parameters choose
            // their handler from that intent.
            var splash = new SplashScreen { Intent = tapped };
            var parameters = tapped.GetInitializationParameters(splash);
            Assert.IsType<PushNotificationIntentHandler>(parameters.IntentHandler);
            var activations = new List<ExternalActivationMessage>();
            using (EltariaMvxMessenger.Instance.Subscribe<ExternalActivationMessage>(m => { lock (activations) activations.Add(m); }))
                parameters.IntentHandler.Handle(tapped, splash);
            // The activation service keeps it for a root screen that never comes here; sign-in would read it.
            ExternalActivationService.Instance.ClearCachedMessage();
            var activation = Assert.Single(activations);
            Assert.Equal(ExternalActivationUtils.ActivationType.Push, activation.ActivationType);
            Assert.Equal(notifId, ExternalActivationUtils.GetToastInfo(activation.ActivationPayload).NotifId);

            // The same data with messagetype 1: a delete push for the same notifid.
            data["messagetype"] = "1";
            new AzureListener().OnPushNotificationReceived(context, new Push(data));
            // With expectNull set, WaitFor polls until the notification is gone, so a null result
            // means it was removed.
            Assert.Null(WaitFor(() => manager.GetActiveNotifications().Any(n => n.Id == shown.Id) ? shown : null, expectNull: true));
        }

        /// <summary>
        /// Re-reads until the value is non-null, or null when expectNull is set. It tries every 25
        /// ms, up to 200 times, about five seconds, then returns the last read, so a timeout shows
        /// up as a failed assertion.
        /// </summary>
        private static T WaitFor<T>(Func<T> read, bool expectNull = false) where T : class
        {
            T value = read();
            for (var i = 0; i < 200 && (value == null) != expectNull; i++)
            {
                Thread.Sleep(25);
                value = read();
            }

            return value;
        }
    }
}
