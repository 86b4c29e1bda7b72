namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.Share
{
    using Eltaria.DataObject.Share;
    using System;

    /// <summary>
    /// Defines the <see cref="ShareByMailRequestPcl" />
    /// </summary>
    public class ShareByMailRequestPcl
    {
        /// <summary>
        /// Gets or sets the PotId
        /// </summary>
        public Guid PotId { get; set; }

        /// <summary>
        /// Gets or sets the type of share link.
        /// </summary>
        public ShareByMailLinkTypeSdo LinkType { get; set; }

        /// <summary>
        /// Gets or sets the channel identifier.
        /// </summary>
        public Guid? ChannelId { get; set; }
    }
}
