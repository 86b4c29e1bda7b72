// Stand-in for WindowsAzure.Messaging.NotificationHubs' NotificationHub, the Android push client
// started once for the application. There is no hub here: start, tags and listener are taken and
// nothing is sent.
using Android.App;

namespace WindowsAzure.Messaging.NotificationHubs
{
    public class NotificationHub : IDisposable
    {
        private NotificationHub()
        {
        }

        public static NotificationHub Instance { get; } = new NotificationHub();

        public static void Start(Application application, string notificationHubName, string connectionString)
        {
        }

        public static void SetListener(INotificationListener listener)
        {
        }

        public static bool AddTags(IEnumerable<string> tags)
        {
            return true;
        }

        public static void ClearTags()
        {
        }

        public void Dispose()
        {
        }
    }
}
