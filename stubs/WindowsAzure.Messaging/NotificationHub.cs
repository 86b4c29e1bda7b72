// Stand-in for WindowsAzure.Messaging's NotificationHub, the Android client of a push
// notification hub. There is no hub here: a registration gets a new id and is sent nowhere.
using Android.Content;

namespace WindowsAzure.Messaging
{
    public class NotificationHub : IDisposable
    {
        public NotificationHub(string notificationHubPath, string connectionString, Context context)
        {
        }

        /// <summary>
        /// Registers the device's push handle with these tags, in place of any earlier ones.
        /// </summary>
        public Registration Register(string pnsHandle, params string[] tags)
        {
            return new Registration(Guid.NewGuid().ToString());
        }

        public void Unregister()
        {
        }

        public void Dispose()
        {
        }
    }
}
