namespace Renlaro.Eltaria.Mobile.Droid.Extension.Push
{
    using Android.Content;
    using Renlaro.Eltaria.Mobile.Droid.Extension.Google.Push;
    using WindowsAzure.Messaging.NotificationHubs;

    ///<summary>
    /// Helper class to initialize the Push technology. Should be called from
    /// <see cref="Android.App.Application.OnCreate"/> method or a initializer class.
    ///</summary>
    public class PushInitializer
    {
        /// <summary>
        /// Setting the listener before any push arrives is why this must run during application
        /// start-up; the context is not used.
        /// </summary>
        public static void Initialize(Context context)
        {
            NotificationHub.SetListener(new AzureListener());
        }
    }
}
