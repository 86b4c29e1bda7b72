/*
 * Describes a media item related to a post, with separate URLs for viewing and downloading.
 */
using System;
using Eltaria.DataObject.Media;

namespace Eltaria.DataObject.Post
{
    public class RelatedMediaSdo
    {
        public string Url { get; set; }

        public string DownloadUrl { get; set; }

        /// <summary>
        /// ViewUrl has no storage of its own and always returns Url.
        /// </summary>
        public string ViewUrl => this.Url;

        public SocialItemRelatedMediaTypeSdo Type { get; set; }

        public string Title { get; set; }

        public Guid? MedId { get; set; }
        
        public string ExternalId { get; set; }

        public string Short { get; set; }

        public MediaProviderSdo Provider { get; set; }

        public string MimeType { get; set; }
    }
}
