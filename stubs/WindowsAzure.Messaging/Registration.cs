// Stand-in for WindowsAzure.Messaging's Registration: a device's registration on a notification
// hub, known by its id.
namespace WindowsAzure.Messaging
{
    public class Registration
    {
        public Registration(string registrationId)
        {
            RegistrationId = registrationId;
        }

        public string RegistrationId { get; }
    }
}
