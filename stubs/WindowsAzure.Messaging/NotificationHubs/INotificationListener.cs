// Stand-in for WindowsAzure.Messaging.NotificationHubs' INotificationListener: what the app hands
// the hub to be told of each push that arrives.
using Android.Content;

namespace WindowsAzure.Messaging.NotificationHubs
{
    public interface INotificationListener
    {
        void OnPushNotificationReceived(Context context, INotificationMessage message);
    }
}
