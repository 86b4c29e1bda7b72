/*
 * Models user-generated content: external source fields, text, extracted metadata, media,
 * channels, and the submission state with its history. New instances start with an empty ContentId
 * and the draft state. GetSubType falls back on the URL when no subtype was set.
 * GetLinkedinUgcImages builds a deduplicated image list capped at 42 entries.
 */
using Renlaro.ZalreTix.WebAPI.Entities.PCL.Enums;
using Eltaria.DataObject.Post;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.Ugc
{
    public class UgcContent
    {
        /// <summary>
        /// Defaults to Guid.Empty until a caller sets it.
        /// </summary>
        public Guid ContentId { get; set; } = Guid.Empty;
        public string ExternalPostKey { get; set; }
        public string ExternalNetwork { get; set; }
        public string ExternalPostType { get; set; }
        public string ExternalAccountId { get; set; }
        public string UrlContent { get; set; }

        private const int TitleMaxChars = 150;

        /// <summary>
        /// Validation that honours MaxLength rejects titles over 150 characters; the property
        /// itself neither trims nor truncates.
        /// </summary>
        [MaxLength(TitleMaxChars)]
        public string Title { get; set; }
        public string Description { get; set; }
        public string MarkDownDescription { get; set; }
        public string Language { get; set; }

        /* New field for UGC content that comes from a metadata extraction (e.g. Open Graph) */
        public string Source { get; set; }

        /* New field for UGC content that comes from a metadata extraction (e.g. Open Graph) */
        public DateTime? PublishDate { get; set; }

        /* New field for UGC content that comes from a metadata extraction (e.g. Open Graph) */
        public DateTime? EndDate { get; set; }

        public bool IsUscPolicyAccepted { get; set; }
        public string UrlImage { get; set; }
        public List<string> UrlImages { get; set; }
        public bool IsLinkedinDocument { get; set; }
        public bool IsLinkedinVideo { get; set; }
        public string UrlVideo { get; set; }
        public PostSocSubtypeSdo? SubType { get; set; }
        public bool ShareAllowed { get; set; }
        public List<Guid> Channels { get; set; }
        public List<Guid> ChannelCategoryList { get; set; }
        public PostSocStateSdo SubmissionState { get; set; } = PostSocStateSdo.draft;
        public DateTime LastStatusDate { get; set; }
        public PostSocStateSdo LastStatusPostState { get; set; }
        public List<UgcContentStatus> Statuses { get; set; }

        public PostSocTypeSdo PostType { get; set; }

        public List<Guid> AttachedMediaIdsList { get; set; }

        public List<UgcOrderedMediaInfos> AttachedMediaIdsOrderedList { get; set; }

        public bool IsBookmarkCreation { get; set; }

        #region Exec delegation

        public Guid? ExecutiveUsrId { get; set; }

        #endregion

        #region Methods

        /// <summary>
        /// An explicit SubType wins; otherwise a null or whitespace UrlContent gives usc_nourl and
        /// any other text gives usc_url.
        /// </summary>
        public PostSocSubtypeSdo GetSubType()
        {
            if (this.SubType.HasValue)
            {
                return this.SubType.Value;
            }
            return String.IsNullOrWhiteSpace(this.UrlContent) ? PostSocSubtypeSdo.usc_nourl : PostSocSubtypeSdo.usc_url;
        }

        /// <summary>
        /// A LinkedIn document gets no images at all. Otherwise UrlImages and UrlImage are merged,
        /// duplicates are removed and the list is cut to 42; for example, 40 distinct URLs plus a
        /// new UrlImage give 41.
        /// </summary>
        public List<string> GetLinkedinUgcImages()
        {
            if (this.IsLinkedinDocument)
            {
                return new List<string>();
            }

            // When UrlImages is set, this is that same list, so the Add below also changes the
            // property.
            var allUrlImages = UrlImages ?? new List<string>();

            if (!String.IsNullOrWhiteSpace(UrlImage))
            {
                allUrlImages.Add(UrlImage);
            }

            // Uses exact string comparison, so URLs that differ only in case both stay; the result
            // is a new list, detached from UrlImages.
            allUrlImages = allUrlImages.Distinct().ToList();

            // Keeps the first 42 entries after deduplication: 50 distinct URLs give 42, while 10
            // stay 10.
            allUrlImages = allUrlImages.Count > 42 ? allUrlImages.Take(42).ToList() : allUrlImages;

            return allUrlImages;
        }

        #endregion
    }

    /// <summary>
    /// One entry of the status history: the state, when it was set, an optional user and a reason.
    /// </summary>
    public class UgcContentStatus
    {
        public PostSocStateSdo Status { get; set; }
        public DateTime Date { get; set; }
        public Guid? UserId { get; set; }
        public string Reason { get; set; }
    }

    /// <summary>
    /// Gives an attached media id its position, with an optional media type.
    /// </summary>
    public class UgcOrderedMediaInfos
    {
        public Guid Id { get; set; }
        public int Order { get; set; }
        public MediaCenterType? MediaType { get; set; }
    }
}
