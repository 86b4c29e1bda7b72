// Stand-in for WindowsAzure.Messaging.NotificationHubs' NotificationHub, the Android push client
// started once for the application. There is no hub here: start and tags are taken and nothing is
// sent; the listener is kept (Listener), so a host can hand it a push as the hub's messaging service
// does on Android.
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

        /// <summary>The listener the app set, told of each push that arrives.</summary>
        public static INotificationListener Listener { get; private set; }

        public static void SetListener(INotificationListener listener)
        {
            Listener = listener;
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
