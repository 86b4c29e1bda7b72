/*
 * Turns a single mute flag into the channel and priority a notification is built with: muted uses
 * the silent channel at low priority, otherwise the main channel at high priority. Both values are
 * fixed in the constructor and read by BaseNotificationBuilder.
 */
using Android.App;

namespace Renlaro.Eltaria.Mobile.Droid.Services.NotificationBuilders
{
    internal class NotificationPriorityBuilder
    {
        private string _notificationChannelId;
        private NotificationPriority _priority;

        public NotificationPriorityBuilder(bool mute)
        {
            _notificationChannelId = mute ? EltariaFirebaseConfig.SilentChannelId : EltariaFirebaseConfig.ChannelId;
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
