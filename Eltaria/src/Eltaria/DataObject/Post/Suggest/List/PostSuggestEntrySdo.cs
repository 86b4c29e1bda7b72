/*
 * One entry of a suggested post list: suggestion state, dates and author, the post's id, link,
 * type, preview texts, main media and video sources.
 */
using Newtonsoft.Json;
using Eltaria.DataObject.Media.MediaAccess;
using Eltaria.DataObject.SocialNetwork;
using System;

namespace Eltaria.DataObject.Post.Suggest.List
{
    public class PostSuggestEntrySdo
    {
        public DateTime ExpireAt { get; set; }

        public PostSuggestStateSdo State { get; set; }

        public DateTime SuggestedAt { get; set; }

        public Guid SuggestedById { get; set; }

        public string SuggestedByFullName { get; set; }

        public Guid SuggestedByCompanyId { get; set; }

        public Guid PotId { get; set; }

        public string Link { get; set; }

        public PostSocTypeSdo Type { get; set; }

        public string Title { get; set; }

        public string Description { get; set; }

        public string DescriptionMarkdown { get; set; }

        public string Image { get; set; }

        public MediaAccessSdo MainMedia { get; set; }

        /// <summary>
        /// Fixed to the eltaria network for every entry, whatever the post's type.
        /// </summary>
        public SocialNetworkNameSdo SocialNetworkName => SocialNetworkNameSdo.eltaria;

        /// <summary>
        /// Is set only is main media is a textual content
        /// </summary>
        public string DescriptionText { get; set; }

        /// <summary>
        /// Computed on each read: a non-empty source URL or embed source makes the entry a video.
        /// EmbedVideoType plays no part.
        /// </summary>
        public bool IsVideo => !string.IsNullOrEmpty(VideoSourceUrl) || !string.IsNullOrEmpty(EmbedVideoSrc);

        public string VideoSourceUrl { get; set; }

        public string EmbedVideoSrc { get; set; }

        public string EmbedVideoType { get; set; }
    }
}
