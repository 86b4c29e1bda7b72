/*
 * Keeps the notification hub's name and connection string from the app configuration. It also
 * turns connect orders sent over the app messenger into device registration or unregistration. The
 * messenger subscription is made once, inside the lock, when Instance first creates the service.
 * Registration itself is done by the platform hub client from XService; this class only routes the
 * order and logs any failure.
 */
using System;
using MvvmCross.Plugin.Messenger;
using Eltaria.DataObject.Mobile;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.CrossPlugins;
using Eltaria.Mobile.Core.Messenging;

namespace Eltaria.Mobile.Core.Services.Notifications
{
    /// <summary>
    /// The notification hub the device registers with for push notifications. The app's
    /// configuration names the hub; a NotificationHubConnectOrder registers the device (once the
    /// user context is loaded) or unregisters it (at sign-out) through the platform's hub client.
    /// </summary>
    public class NotificationHubService : ServiceBase
    {
        private static readonly object Instancelock = new object();
        private static NotificationHubService _instance;

        /// <summary>
        /// Holds the messenger subscription for the life of the service; the Subscribe call in
        /// Instance fills it in.
        /// </summary>
        private MvxSubscriptionToken _connectOrderToken;

        public static NotificationHubService Instance
        {
            get
            {
                if (_instance == null)
                    lock (Instancelock)
                    {
                        if (_instance == null)
                        {
                            _instance = new NotificationHubService();
                            // MvxReference.Strong makes the messenger keep the handler referenced,
                            // so the subscription does not rest on a weak reference to the
                            // service.
                            EltariaMvxMessenger.Instance.Subscribe<NotificationHubConnectOrder>(
                                ref _instance._connectOrderToken, _instance.OnConnectOrder, MvxReference.Strong);
                        }
                    }

                return _instance;
            }
        }

        public static string NotificationHubName { get; private set; }

        public static string NotificationHubConnectionString { get; private set; }

        /// <summary>
        /// A configuration without a hub keeps the one known.
        /// </summary>
        public void UpdateHubConfig(MobileAppConfigSdo.NotificationHubConfig hubConfig)
        {
            // A null config or a blank name leaves both values as they were. Otherwise both are
            // replaced together, even when CxString is empty.
            if (hubConfig == null || string.IsNullOrWhiteSpace(hubConfig.Name))
                return;

            NotificationHubName = hubConfig.Name;
            NotificationHubConnectionString = hubConfig.CxString;
        }

        /// <summary>
        /// async void because it is a messenger callback. Every failure is caught and passed to the
        /// logger, since no caller awaits this method.
        /// </summary>
        private async void OnConnectOrder(NotificationHubConnectOrder order)
        {
            try
            {
                // Any order type other than Register unregisters.
                if (order.OrderType == NotificationHubConnectOrderType.Register)
                    await XService.Instance.NotificationHubClient.Register();
                else
                    await XService.Instance.NotificationHubClient.Unregister();
            }
            catch (Exception ex)
            {
                AppLogger.Instance.TrackException(ex);
            }
        }

        public enum NotificationHubConnectOrderType
        {
            Register,
            Unregister
        }

        public class NotificationHubConnectOrder : MvxMessage
        {
            public NotificationHubConnectOrder(object sender, NotificationHubConnectOrderType orderType)
                : base(sender)
            {
                OrderType = orderType;
            }

            public NotificationHubConnectOrderType OrderType { get; }
        }
    }
}
