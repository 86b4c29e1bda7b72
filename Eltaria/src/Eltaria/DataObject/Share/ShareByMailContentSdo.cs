namespace Eltaria.DataObject.Share
{
    /// <summary>
    /// Parts of a mailto share: subject, body and the link placed in the body.
    /// </summary>
    public class ShareByMailContentSdo
    {
        /// <summary>
        /// Specific subject line for new email (set in mailto)
        /// </summary>
        public string Subject { get; set; }

        /// <summary>
        /// Prepopulated body text for new email (encoded, can include line breaks specified with %0D%0A)
        /// </summary>
        public string Body { get; set; }

        /// <summary>
        /// Link to open inside email body
        /// </summary>
        public string Link { get; set; }
    }
}
