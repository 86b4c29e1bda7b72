/*
 * One user post from an external network offered for import, with media, document, link and import
 * state. Import state rests on AlreadyImportedPostId, and the two related flags describe that
 * imported post.
 */
using System;
using System.Collections.Generic;
using Eltaria.DataObject.Wall;

namespace Eltaria.DataObject.SocialNetwork.Ugc
{
    public class SocialNetworkUgcPostSdo
    {
        public SocialNetworkUgcPostSdo()
        {
        }

        public SocialNetworkNameSdo Network { get; set; }
        public string PostType { get; set; }
        public string Id { get; set; }
        public string Account { get; set; }
        public DateTime CreatedAt { get; set; }
        public string Text { get; set; }
        public string Title { get; set; }
        public string Image { get; set; }
        public List<string> Images { get; set; }
        public string PostUrl { get; set; }
        public string SubmittedUrl { get; set; }
        /// <summary>
        /// Constant true for every post.
        /// </summary>
        public bool CanBeImported => true;
        /// <summary>
        /// True whenever an imported post Guid is stored, even Guid.Empty.
        /// </summary>
        public bool AlreadyImported => AlreadyImportedPostId != null;
        public Guid? AlreadyImportedPostId { get; set; }
        public bool AlreadyImportedPostCanBeViewed { get; set; }
        public bool AlreadyImportedPostIsMyPost { get; set; }
        public bool IsVideo { get; set; }
        public bool IsDocument { get; set; }
        public SocialNetworkUgcPostDocumentSdo Document { get; set; }
        public TileCtaLinkButtonSdo CtaButton { get; set; }
    }
}
