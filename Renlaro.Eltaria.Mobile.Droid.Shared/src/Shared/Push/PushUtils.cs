/*
 * Handles side tasks of push handling. AknowledgeNotification sets up app-wide client state and
 * then tells the backend API that a notification arrived. HandleBadge uses the foreground state
 * and the current company to decide whether to increment a stored badge counter and whether to
 * pass the new count to the running app's message bus.
 */
using System;
using System.Linq;
using Android.App;
using Android.Content;
using Android.OS;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.Companies;
using Renlaro.Eltaria.Mobile.Droid.CrossImplementations.Badge;
using Renlaro.Eltaria.Mobile.Droid.Shared.Push;
using Eltaria.Mobile.Client;
using Eltaria.Mobile.Common;
using Eltaria.DataObject.ApiClients;
using Eltaria.Mobile.Common.Configuration;
using Eltaria.Mobile.Common.Models.Devices;
using Eltaria.Mobile.Core;
using Eltaria.Mobile.Core.Services.ExternalActivation;
using Xamarin.Essentials;
using Eltaria.Notifications.ToastEngine.Core;
using System.Threading.Tasks;
using Eltaria.Mobile.Common.Services;

namespace Renlaro.Eltaria.Mobile.Droid.Shared.Push
{
    public class PushUtils
    {
        public static Task AknowledgeNotification(Guid companyId, Guid notificationId)
        {
            // The device has to be set before the version is derived from it, and both before the
            // security layer is initialized with the version id and OS, ahead of the API call.
            EltariaApp.Instance.CurrentDevice = new DeviceDetails(DeviceName.Droid);
            EltariaApp.Instance.CurrentVersion = CurrentVersion.GetCurrentVersion(EltariaApp.Instance.CurrentDevice);
            EltariaApiSecurity.Instance.Initialize(EltariaApp.Instance.CurrentVersion.VersionId,
                EltariaApp.Instance.CurrentDevice.Os);
            // Setup exceptions are thrown synchronously, while the request's own outcome arrives
            // through the returned task.
            EltariaClient.Instance.SetClientState(true);
            return global::Eltaria.Mobile.Client.EltariaApiClient.Client.ApiHttpClient.Instance.AcknowledgeNotification(companyId, notificationId);
        }

        public static void HandleBadge(NotificationChannelType notificationChannelType, ExternalActivationUtils.ToastInfo externalParams)
        {
            // Without activation data there is no company to count against, so badges are left
            // unchanged.
            if (externalParams == null)
            {
                return;
            }

            BadgeIconClient badgeIconClient = new BadgeIconClient();
            // Outside the foreground, only the stored counter is raised. When the app is in front
            // but shows another company, the counter is raised and the new value is sent on the
            // SignalR message bus. With the same company in front, nothing changes here.
            if (!IsAppRunning())
            {
                HandleBadgeIncrement(badgeIconClient, notificationChannelType, externalParams);
            }
            else if (!IsSameCompany(externalParams.CompanyId))
            {
                HandleBadgeIncrement(badgeIconClient, notificationChannelType, externalParams);

                if (notificationChannelType == NotificationChannelType.Classic)
                {
                    int badgeValue = badgeIconClient.GetNotificationBadgeValue(externalParams.CompanyId);
                    global::Eltaria.Mobile.Core.SignalRMessageBus.SignalRMessageBus.Instance.NotificationCounterMessageReceived(externalParams.CompanyId, badgeValue);
                }
                else if (notificationChannelType == NotificationChannelType.Chat)
                {
                    int badgeValue = badgeIconClient.GetChatBadgeValue(externalParams.CompanyId);
                    global::Eltaria.Mobile.Core.SignalRMessageBus.SignalRMessageBus.Instance.ChatCounterMessageReceived(externalParams.CompanyId, badgeValue);
                }
            }
        }

        /// <summary>
        /// Classic raises the company's notification badge and Chat raises the badge of the room
        /// from the activation data; any other channel type changes nothing.
        /// </summary>
        private static void HandleBadgeIncrement(BadgeIconClient badgeIconClient, NotificationChannelType notificationChannelType, ExternalActivationUtils.ToastInfo externalParams)
        {
            // No context to get Shortcut Badger count, update via shared preferences
            if (notificationChannelType == NotificationChannelType.Classic)
            {
                badgeIconClient.IncrementNotificationBadge(externalParams.CompanyId);
            }
            else if (notificationChannelType == NotificationChannelType.Chat)
            {
                var roomId = externalParams.RoomId;
                badgeIconClient.IncrementRoomBadge(externalParams.CompanyId, roomId);
            }
        }

        private static bool IsSameCompany(Guid toastCompanyId)
        {
            // False when no company is selected.
            return EltariaApp.Instance.CurrentCompany != null &&
                   EltariaApp.Instance.CurrentCompany.Id == toastCompanyId;
        }

        private static bool IsAppRunning()
        {
            try
            {
                var activityManager = (ActivityManager)AndroidService.Instance.Context.GetSystemService(Context.ActivityService);
                var runningProcesses = activityManager.RunningAppProcesses;

                var isAppRunning = false;

                // Only the first entry of the running process list is checked. The app counts as
                // running when that entry has this package's name and foreground importance. An
                // empty or null list throws and is reported as not running.
                if (runningProcesses.ElementAt(0).ProcessName.Equals(AndroidService.Instance.Context.PackageName, StringComparison.InvariantCultureIgnoreCase) &&
                    runningProcesses.ElementAt(0).Importance == Importance.Foreground)
                {
                    isAppRunning = true;
                }

                return isAppRunning;
            }
            catch (Exception)
            {
                return false;
            }
        }

    }
}
