/*
 * Summary card of another post by the same author, with title, description, image, type strings,
 * poll colours and two computed display flags.
 */
using Eltaria.DataObject.Post.PostSoc;
using System;

namespace Eltaria.DataObject.Post.Detail
{
    public class PostDetailSameAuthorPostSdo
    {
        public Guid PostId { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }
        public string ImageUrl { get; set; }
        public bool IsVideo { get; set; }
        public bool HasChainedMedias { get; set; }
        public bool IsPoll { get; set; }
        public string PollBackgroundColor { get; set; }
        public string PollTextColor { get; set; }
        public int RemainingImagesCount { get; set; }
        /// <summary>
        /// True only for a non-blank URL; null, empty or whitespace-only values give false.
        /// </summary>
        public bool HasImage { get { return ImageUrl != null && !string.IsNullOrWhiteSpace(ImageUrl); } }
        public bool ShouldDisplayType { get; set; }
        public string Type { get; set; }    
        public string PostSocTypeString { get; set; }
        public string PostSocSubTypeString { get; set; }
        /// <summary>
        /// True from 2 remaining images upward; a count of 1 or 0 gives false.
        /// </summary>
        public bool ShouldDisplayRemainingImagesCount { get { return RemainingImagesCount > 1; } }
    }
}
