namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.Share
{
    using Eltaria.DataObject.SocialNetwork;

    /// <summary>
    /// Request object for <c>StoreShareLink</c>.
    /// </summary>
    public class StoreShareLinkSacRequestPcl
    {
        /// <summary>
        /// Gets or sets the share link code.
        /// </summary>
        public string Code { get; set; }

        /// <summary>
        /// Gets or sets the social network.
        /// </summary>
        public SocialNetworkNameSdo SocialNetwork { get; set; }
    }
}
