namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.Share
{
    using Eltaria.DataObject.SocialNetwork;
    using System;

    /// <summary>
    /// Request object for <c>GetShareLink</c>.
    /// </summary>
    public class GetShareLinkRequestPcl
    {
        /// <summary>
        /// Gets or sets the post identifier.
        /// </summary>
        public Guid PotId { get; set; }

        /// <summary>
        /// Gets or sets the channel identifier.
        /// </summary>
        public Guid? ChannelId { get; set; }

        /// <summary>
        /// Gets or sets the social network.
        /// </summary>
        public SocialNetworkNameSdo SocialNetwork { get; set; }

        /// <summary>
        /// gets or sets the share edited link
        /// </summary>
        public string ShareItEditedLink { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the post is shared as your own.
        /// </summary>
        public bool IsPostAsYourOwn { get; set; }

        /// <summary>
        /// Gets or sets the PSC (post share context) identifier.
        /// </summary>
        public Guid? PscId { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the share is a company share and not a channel share.
        /// </summary>
        public bool IsCompanyShare { get; set; }
    }
}
