/*
 * Keeps the Firebase push registration in step with the app's notification hub tags. Register and
 * UpdateTags do the same work: they copy the current tags into EltariaFirebaseService.PushTags
 * and, when online, register with the server again. Unregister clears the tags and, when online,
 * unregisters. All three run synchronously and return an already completed task.
 */
using System.Threading.Tasks;
using Android.App;
using Renlaro.Eltaria.Mobile.Droid.Services;
using Firebase.Messaging;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Core.CrossPlugins.PushNotifications;
using Eltaria.Mobile.Core.Services.Resilience;

namespace Renlaro.Eltaria.Mobile.Droid.CrossImplementations.PushNotif
{
    class NotificationHubClient : INotificationHubClient
    {

        public Task Register()
        {
            // The tags are stored before the connectivity check, so they are in place even when
            // registration is skipped while offline.
            EltariaFirebaseService.PushTags = EltariaApp.Instance.NotificationHubTags;

            if (!ResilienceService.Instance.IsConnected)
                return Task.CompletedTask;

            EltariaFirebaseService.RegisterToServer(AndroidService.Instance.Context);

            return Task.CompletedTask;
        }

        public Task Unregister()
        {
            // Cleared first, even when the device is offline and no server call follows.
            EltariaFirebaseService.PushTags = null;

            if (!ResilienceService.Instance.IsConnected)
                return Task.CompletedTask;

            EltariaFirebaseService.UnregisterFromServer(AndroidService.Instance.Context);

            return Task.CompletedTask;
        }

        public Task UpdateTags()
        {
            EltariaFirebaseService.PushTags = EltariaApp.Instance.NotificationHubTags;

            if (!ResilienceService.Instance.IsConnected)
                return Task.CompletedTask;

            EltariaFirebaseService.RegisterToServer(AndroidService.Instance.Context);

            return Task.CompletedTask;
        }
    }
}
