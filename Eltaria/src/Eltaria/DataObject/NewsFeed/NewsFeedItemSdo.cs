/*
 * One news feed entry: id, type and creation date, author details, image and media, primary and
 * secondary content, a duration text, an optional click action, an alignment flag, comment media
 * and typed metadata.
 */
using Eltaria.DataObject.JsonConverters;
using Eltaria.DataObject.Post.Comment;
using System;
using System.Collections.Generic;

namespace Eltaria.DataObject.NewsFeed
{
    public class NewsFeedItemSdo
    {
        public Guid Id { get; set; }
        public NewsFeedItemTypeSdo Type { get; set; }
        public DateTime CreationDate { get; set; }
        public Guid AuthorId { get; set; }
        public string AuthorFullName { get; set; }
        public string ImageUrl { get; set; }
        public Guid MediaId { get; set; } = Guid.Empty;
        public string Content { get; set; }
        public string SecondaryContent { get; set; }
        public string HumanDuration { get; set; }
        public ClickActionSdo ClickAction { get; set; }
        public bool IsRightAlign { get; set; }
        public List<PostCommentMediaSdo> MediasComment { get; set; }

        /// <summary>
        /// Keys are NewsFeedItemMetadataKeySdo values handled by SafeDictionaryKeyConverter; values
        /// are untyped objects that readers must cast, and the dictionary starts empty rather than
        /// null.
        /// </summary>
        [Newtonsoft.Json.JsonConverter(typeof(SafeDictionaryKeyConverter<NewsFeedItemMetadataKeySdo, object>))]
        public IDictionary<NewsFeedItemMetadataKeySdo, object> Metadatas { get; set; } = new Dictionary<NewsFeedItemMetadataKeySdo, object>();
    }
}
