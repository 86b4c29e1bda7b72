/*
 * Holds one culture's campaign texts: title, mail content and four notification messages.
 */
namespace Eltaria.DataObject.Campaign
{
    public class CampaignContentSdo
    {
        public string CultureName { get; set; }

        public string Title { get; set; }

        public string MailContent { get; set; }

        public bool IsDefault { get; set; }

        public string BeginNotification { get; set; }        

        public string MiddleNotification { get; set; }

        public string EndTomorrowNotification { get; set; }

        public string EndNotification { get; set; }

        /// <summary>
        /// Two contents are equal when CultureName, Title, MailContent and IsDefault all match,
        /// using ordinal string equality in which null equals null. The four notification texts are
        /// ignored. A null or non-CampaignContentSdo argument returns false.
        /// </summary>
        public override bool Equals(object obj)
        {
            var item = obj as CampaignContentSdo;

            if (item == null)
            {
                return false;
            }

            return this.CultureName == item.CultureName &&
                   this.Title == item.Title &&
                   this.MailContent == item.MailContent &&
                   this.IsDefault == item.IsDefault;
        }
    }
}
