namespace Eltaria.DataObject.WebAPI.ApiRequests.MediaEmbed
{
    /// <summary>
    /// Change the account of a media embed
    /// </summary>
    public class ChangeMediaEmbedAccountRequestSdo
    {
        /// <summary>
        /// The new account id to use for the media embed
        /// </summary>
        public string NewAccountId { get; set; }
    }
}
