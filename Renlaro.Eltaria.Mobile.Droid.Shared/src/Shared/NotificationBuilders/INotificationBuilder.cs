using Android.App;
using Android.Content;
using Android.Graphics;
using Eltaria.Mobile.Core.Services.ExternalActivation;
using Eltaria.Notifications.ToastEngine.Core;

namespace Renlaro.Eltaria.Mobile.Droid.Shared.NotificationBuilders
{
    /// <summary>
    /// Builds the notification shown for a push message of the types it supports.
    /// </summary>
    public interface INotificationBuilder
    {
        Notification Build(NotificationManager notificationManager, Context context, int notifId, string title, string message,
            Color color, PendingIntent pendingIntent, ExternalActivationUtils.ToastInfo toastInfo, string payload);

        bool Supports(HubMessageType type);
    }
}
