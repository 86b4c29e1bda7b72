namespace Eltaria.Mobile.Common.Models.ApiExtended
{
    /// <summary>
    /// The title and text of a notification, as the notification list shows them together.
    /// </summary>
    public class NotificationContentExtended
    {
        public string Title { get; set; }

        public string Content { get; set; }
    }
}
