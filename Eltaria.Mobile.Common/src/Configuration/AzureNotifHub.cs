using System;

namespace Eltaria.Mobile.Common.Configuration
{
    /// <summary>
    /// The notification hub the app is built with, which the app's configuration may replace by
    /// another (NotificationHubService). Read once from ELTARIA_NOTIFICATION_HUB_NAME and
    /// ELTARIA_NOTIFICATION_HUB_LISTEN_CONNECTION_STRING, empty when unset.
    /// </summary>
    public static class AzureNotifHub
    {
        public static readonly string NotificationHubName = Environment.GetEnvironmentVariable("ELTARIA_NOTIFICATION_HUB_NAME") ?? string.Empty;

        public static readonly string ListenConnectionString = Environment.GetEnvironmentVariable("ELTARIA_NOTIFICATION_HUB_LISTEN_CONNECTION_STRING") ?? string.Empty;
    }
}
