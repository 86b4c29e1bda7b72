/*
 * Full model of one post as shown on its detail page. It holds identity and URLs, header,
 * campaign, content blocks, categories, channels, comments, translation and reading flags, admin
 * actions, related media, author, redirection, live start, and PDF preview data. It only holds
 * data; the Blocks array relies on the converter declared on the block base type to come back as
 * concrete subclasses.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Eltaria.DataObject.Campaign;
using Eltaria.DataObject.MediaPlayers;
using Eltaria.DataObject.Post.Detail.Blocks;
using Eltaria.DataObject.Tag;
using Eltaria.DataObject.Post.PostSoc;
using Eltaria.DataObject.SocialNetwork;

namespace Eltaria.DataObject.Post.Detail
{
    public class EltariaPostDetailSdo
    {
        public Guid Id { get; set; }
        public PostSocTypeSdo? PostSocType { get; set; }
        public string ViewPostUrl { get; set; }
        public string SourceLinksRawHtml { get; set; }
        public PostDetailHeaderSdo Header { get; set; }
        public CampaignSdo Campaign { get; set; }
        public EltariaPostDetailBlockSdo[] Blocks { get; set; }
        /// <summary>
        /// Defaults to 1 rather than 0, so an object built or read without this value still reports
        /// a reading time of one.
        /// </summary>
        public int ReadingTime { get; set; } = 1;
        public IEnumerable<PostTagLightSdo> Categories { get; set; }
        public IEnumerable<Guid> ChannelIds { get; set; }
        public PostCommentsInfosSdo CommentsInfos { get; set; }
        public bool ShouldShowTranslateButton { get; set; }
        public bool IsTranslated { get; set; }
        public string OriginalCulture { get; set; }
        public bool IsRightToLeft { get; set; }
        public bool IsRead { get; set; }
        public bool MustRead { get; set; }
        public bool MustDeepRead { get; set; }
        public string MustReadButtonText { get; set; }
        public PostAdminActionsSdo AdminActions { get; set; }
        public List<RelatedMediaSdo> RelatedMedias { get; set; }
        public bool HasAuthor { get; set; }
        /// <summary>
        /// Kept apart from HasAuthor; nothing here ties the two together.
        /// </summary>
        public Guid? AuthorId { get; set; }
        public DetailRedirection Redirection { get; set; }
        public string RedirectionArgument { get; set; }
        public DateTime? LiveStartDate { get; set; }
        public bool CanPreviewPdf { get; set; }
        public int PdfPagesCount { get; set; }
        public string PdfTitle { get; set; }
        public string PostUrl { get; set; }
        public long? SocialItemId { get; set; }
    }
}
