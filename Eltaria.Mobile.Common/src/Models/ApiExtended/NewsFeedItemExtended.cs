using System;
using Eltaria.DataObject.Media;
using Eltaria.DataObject.NewsFeed;
using Eltaria.Mobile.Common.Configuration.ConfigurationSettings;

namespace Eltaria.Mobile.Common.Models.ApiExtended
{
    /// <summary>
    /// A newsfeed item as the web API returns it.
    /// </summary>
    public class NewsFeedItemExtended : NewsFeedItemSdo
    {
        /// <summary>
        /// The item's image at the size the feed shows: its media's from the CDN when it has one,
        /// else the image address the item carries.
        /// </summary>
        public string OptimizedImage => MediaId != Guid.Empty
            ? string.Format(ApplicationSettingsManager.CdnImageUrl, MediaId, MediaSize.Wall)
            : ImageUrl;

        /// <summary>
        /// The author's profile picture from the CDN.
        /// </summary>
        public string AuthorPictureUrl => $"{ApplicationSettingsManager.CdnRootUrl}app/profile/{AuthorId}/picture/{MediaSize.Small}";
    }
}
