// Stand-in for WindowsAzure.Messaging.NotificationHubs' INotificationMessage: a push that arrived,
// with its data.
namespace WindowsAzure.Messaging.NotificationHubs
{
    public interface INotificationMessage
    {
        IDictionary<string, string> Data { get; }
    }
}
