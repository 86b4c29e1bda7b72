/*
 * Receives push messages from the Notification Hubs SDK and passes each message's data, with the
 * context, to MessageSenderService.SendNotification.
 */
namespace Renlaro.Eltaria.Mobile.Droid.Extension.Google.Push
{
    using Android.Content;
    using Renlaro.Eltaria.Mobile.Droid.Shared.Push;
    using Java.Lang;
    using WindowsAzure.Messaging.NotificationHubs;

    public class AzureListener : Object, INotificationListener
    {
        public async void OnPushNotificationReceived(Context context, INotificationMessage message)
        {
            await  new MessageSenderService().SendNotification(message.Data, context);
        }
    }
}
