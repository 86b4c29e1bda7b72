/*
 * Keeps the device's Azure Notification Hubs registration in step with the app's tag list. The
 * tags are first stored in the shared PushManager.PushTags, then applied to the hub SDK if
 * ResilienceService reports a connection. Register and Unregister do their work on a new thread
 * and return a completed task at once, so awaiting them does not wait for the hub. UpdateTags and
 * UnregisterHub do their work synchronously. Errors go to AppLogger when it exists and are not
 * thrown.
 */
namespace Renlaro.Eltaria.Mobile.Droid.Extension.Push
{
    using System;
    using System.Threading.Tasks;
    using Renlaro.Eltaria.Mobile.Droid.Shared.Push;
    using global::Eltaria.Mobile.Common;
    using global::Eltaria.Mobile.Common.Configuration;
    using global::Eltaria.Mobile.Common.Services;
    using global::Eltaria.Mobile.Core.CrossPlugins.PushNotifications;
    using global::Eltaria.Mobile.Core.Services.Notifications;
    using global::Eltaria.Mobile.Core.Services.Resilience;
    using WindowsAzure.Messaging.NotificationHubs;
    using Microsoft.Azure.NotificationHubs;
    using System.Collections.Generic;

    public class NotificationHubClient : INotificationHubClient
    {
        public NotificationHubClient()
        {

        }

        // The server-side registration steps of INotificationHubClient: the device's notification
        // hub SDK registers the device and keeps its token itself, so this client has none of them.
        Task<string> INotificationHubClient.GetDeviceToken() => throw new NotSupportedException();
        Task<RegistrationDescription> INotificationHubClient.CheckExistingRegistration(Microsoft.Azure.NotificationHubs.NotificationHubClient notifHub, string deviceToken, RegistrationDescription registrationDescription, List<RegistrationDescription> registrations) => throw new NotSupportedException();
        Task<bool> INotificationHubClient.CheckDeviceTokenChange(Microsoft.Azure.NotificationHubs.NotificationHubClient notifHub, string deviceToken, RegistrationDescription registrationDescription) => throw new NotSupportedException();
        Task INotificationHubClient.CleanupRegistrations(Microsoft.Azure.NotificationHubs.NotificationHubClient notifHub, List<RegistrationDescription> registrations) => throw new NotSupportedException();
        Task<RegistrationDescription> INotificationHubClient.Register(Microsoft.Azure.NotificationHubs.NotificationHubClient notifHub, RegistrationDescription registrationDescription, string deviceToken, List<RegistrationDescription> registrations) => throw new NotSupportedException();
        Task<bool> INotificationHubClient.UnregisterHub(Microsoft.Azure.NotificationHubs.NotificationHubClient notifHub, RegistrationDescription registrationDescription, List<RegistrationDescription> registrations) => throw new NotSupportedException();
        Task<bool> INotificationHubClient.UnregisterWithNewHub(RegistrationDescription registrationDescription, List<RegistrationDescription> registrations) => throw new NotSupportedException();

        /// <summary>
        /// REgister to notification hub 
        /// </summary>
        public Task Register()
        {
            // Tags are stored before the connection check, so when offline the list is kept and
            // nothing is sent to the hub.
            PushManager.PushTags = EltariaApp.Instance.NotificationHubTags;

            if (!ResilienceService.Instance.IsConnected)
                return Task.CompletedTask;
            // UnregisterHub always returns an already completed task, so the awaits in this async
            // lambda finish synchronously and the whole body runs on this new thread.
            var thread = new System.Threading.Thread(async () =>
            {
                // The list is read into a local because UnregisterHub sets PushTags to null. The
                // hub is still given this captured list.
                var tags = PushManager.PushTags;
                // With no tags the hub registration is dropped and the hub is not started again.
                if (tags.Count == 0)
                {
                    await UnregisterHub();
                    return;
                }

                // When NotificationHubService's hub name or connection string differs from
                // AzureNotifHub's, the current hub's tags are cleared and its instance disposed
                // before Start is called with NotificationHubService's values.
                if (NotificationHubService.NotificationHubName != AzureNotifHub.NotificationHubName ||
                    NotificationHubService.NotificationHubConnectionString != AzureNotifHub.ListenConnectionString)
                    await UnregisterHub();

                try
                {
                    // Start needs the Application object, taken here from the top activity.
                    // Calling ClearTags and then AddTags replaces the hub's tag set rather than
                    // merging it with earlier tags.
                    NotificationHub.Start(AndroidService.Instance.CurrentTopActivity.Activity.Application, NotificationHubService.NotificationHubName, NotificationHubService.NotificationHubConnectionString);
                    NotificationHub.ClearTags();
                    NotificationHub.AddTags(tags);

                }
                catch (Exception ex)
                {
                    // AppLogger may not exist yet, so the exception is logged only when it does.
                    if (AppLogger.Instance != null)
                        AppLogger.Instance.TrackException(ex);
                }
            });
            thread.Start();
            return Task.CompletedTask;
        }

        /// <summary>
        /// Unregister 
        /// </summary>
        public Task Unregister()
        {
            var thread = new System.Threading.Thread(async () =>
            {
                await UnregisterHub();
            });
            thread.Start();
            return Task.CompletedTask;
        }

        /// <summary>
        /// Unregister tags
        /// </summary>
        private Task UnregisterHub()
        {
            try
            {
                // PushTags is cleared before the connection check, so it ends up null even
                // offline, when the hub itself is left untouched.
                PushManager.PushTags = null;
                if (!ResilienceService.Instance.IsConnected)
                    return Task.CompletedTask;
                NotificationHub.ClearTags();
                NotificationHub.Instance.Dispose();
            }
            catch (Exception ex)
            {
                if (AppLogger.Instance != null)
                    AppLogger.Instance.TrackException(ex);
            }
            return Task.CompletedTask;
        }

        /// <summary>
        /// Replaces the hub's tags with EltariaApp's current list. Unlike Register, it does not
        /// call Start or compare the hub's name and connection string.
        /// </summary>
        public Task UpdateTags()
        {
            try
            {
                PushManager.PushTags = EltariaApp.Instance.NotificationHubTags;
                if (!ResilienceService.Instance.IsConnected)
                    return Task.CompletedTask;
                NotificationHub.ClearTags();
                NotificationHub.AddTags(PushManager.PushTags);
            }
            catch (Exception ex)
            {
                if (AppLogger.Instance != null)
                    AppLogger.Instance.TrackException(ex);
            }
            return Task.CompletedTask;
        }
    }
}
