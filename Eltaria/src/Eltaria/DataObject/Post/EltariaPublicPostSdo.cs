/*
 * Plain property bag describing a public post: its identity, title, text and HTML content, several
 * links, the posting account and a media flag, with no logic of its own.
 */
using System;

namespace Eltaria.DataObject.Post
{
    public class EltariaPublicPostSdo
    {
        public Guid Id { get; set; }
        public string Key { get; set; }
        public string SocialNetworkType { get; set; }
        /// <summary>
        /// Stored exactly as the setter supplies it; no time zone conversion happens in this type.
        /// </summary>
        public DateTime CreateAt { get; set; }
        public string Title { get; set; }
        public string Text { get; set; }
        public string Html { get; set; }
        public string Description { get; set; }
        public string PostUrl { get; set; }
        public string SubmittedUrl { get; set; }
        public string ContentImageUrl { get; set; }
        public string SocialAccount { get; set; }
        public string SocialAccountDisplayName { get; set; }
        public string AccountUrl { get; set; }
        public string AccountProfilePicture { get; set; }
        public bool IsMedia { get; set; }
        public string DirectPostLink { get; set; }
    }
}
