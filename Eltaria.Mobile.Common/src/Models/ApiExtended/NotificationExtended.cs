namespace Eltaria.Mobile.Common.Models.ApiExtended
{
    /// <summary>
    /// A notification as the web API returns it.
    /// </summary>
    public class NotificationExtended : Eltaria.DataObject.Notifications.Notification
    {
        /// <summary>
        /// The title and text shown for the notification, built anew on each read.
        /// </summary>
        public NotificationContentExtended ContentExtended => new NotificationContentExtended
        {
            Title = Title,
            Content = Content
        };

        /// <summary>
        /// The colours a campaign notification is shown in, taken from its metadata when it is
        /// read, else the theme's.
        /// </summary>
        public string CampaignBackgroundColor { get; set; }

        public string CampaignTextColor { get; set; }
    }
}
