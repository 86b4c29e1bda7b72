// Stand-in for Microsoft.Azure.NotificationHubs' NotificationHubClient, the client of a push
// notification hub. The app only names it in INotificationHubClient's signatures and calls none of
// its members, so it holds none.
namespace Microsoft.Azure.NotificationHubs
{
    public class NotificationHubClient
    {
    }
}
