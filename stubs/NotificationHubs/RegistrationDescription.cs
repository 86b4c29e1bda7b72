// Stand-in for Microsoft.Azure.NotificationHubs' RegistrationDescription, a device's registration
// on a notification hub. The app only names it in INotificationHubClient's signatures and reads
// none of its members, so it holds none.
namespace Microsoft.Azure.NotificationHubs
{
    public class RegistrationDescription
    {
    }
}
