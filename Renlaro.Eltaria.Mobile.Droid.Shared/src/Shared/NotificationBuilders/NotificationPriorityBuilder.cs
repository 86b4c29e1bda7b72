/*
 * Pairs a notification channel id with a priority. Muted notifications go to the silent,
 * low-importance channel at low priority; others go to the normal channel at high priority.
 * Channel importance governs on Android 8.0 and later, and the priority governs on older versions.
 */
using Android.App;
using Renlaro.Eltaria.Mobile.Droid.Shared.Push;

namespace Renlaro.Eltaria.Mobile.Droid.Shared.NotificationBuilders
{
    public class NotificationPriorityBuilder
    {
        private string _notificationChannelId;
        private NotificationPriority _priority;

        public NotificationPriorityBuilder(bool mute)
        {
            _notificationChannelId = mute ? PushManager.SilentChannelId : PushManager.ChannelId;
            _priority = mute ? NotificationPriority.Low : NotificationPriority.High;
        }

        public string GetChannelId()
        {
            return _notificationChannelId;
        }

        public NotificationPriority GetNotificationPriority()
        {
            return _priority;
        }
    }
}
