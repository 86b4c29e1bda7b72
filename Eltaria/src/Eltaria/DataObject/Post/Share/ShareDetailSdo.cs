/*
 * Abstract base of the share screen data. It gathers comment tags, scheduling, source and target,
 * prefill text, tile and URL previews, options, medias and CMS texts. Web and mobile variants
 * derive from it, and Type tells them apart when JSON is read.
 */
using Newtonsoft.Json;
using Eltaria.DataObject.Extensions;
using Eltaria.DataObject.Post.PostSoc;
using Eltaria.DataObject.Post.Share.JsonConverters;
using Eltaria.DataObject.Post.Share.ShareOption;
using Eltaria.DataObject.Share;
using Eltaria.DataObject.ShareCMS;
using Eltaria.DataObject.SocialNetwork;
using System;
using System.Collections.Generic;

namespace Eltaria.DataObject.Post.Share
{
    /// <summary>
    /// Deserialization goes through ShareDetailJsonConverter, which builds the subclass from the
    /// "Type" value. A subclass with no case there is read as null.
    /// </summary>
    [JsonConverter(typeof(ShareDetailJsonConverter))]
    public abstract class ShareDetailSdo
    {
        /// <summary>
        /// Starts as an empty list, so tags can be added without a null check.
        /// </summary>
        public List<ShareCommentTagSdo> CommentTags { get; set; } = new List<ShareCommentTagSdo>();

        public ShareDetailSdo() { }

        public ShareDetailSchedulingInfosSdo SchedulingInfos { get; set; }

        public string Source { get; set; }

        public string Target { get; set; }

        public bool IsDone { get; set; }

        public bool CantShareOnMyAccount { get; set; }

        public Guid SourcePostId { get; set; }

        public string Id { get; set; }

        public string Account { get; set; }

        public bool HasSubmittedUrl { get; set; }

        public SharePopinDisplayParamsSdo SharePopinDisplayParam { get; set; }

        public List<CreatedContentShareDescriptionSdo> ShareContentsList { get; set; }

        public string TwitterPrefillUrl { get; set; }

        public string PrefillTxt { get; set; }

        public bool ForcePrefill { get; set; }

        public PrevisuDataSdo TileData { get; set; }

        public PrevisuDataSdo UrlData { get; set; }

        public Dictionary<string, string> Labels { get; set; }

        public List<PrevisuDataSdo> CreatedContentPreviews { get; set; }

        public List<ShareLinkInfosSdo> ShareLinks { get; set; }

        public List<ShareDetailSchedulingInfosSdo> Schedules { get; set; }

        public bool AreMentionsEnabled { get; set; }

        public List<ShareOptionSdo> AvailableOptions { get; set; }

        public List<FrontShareCmsByPostSdo> Cms { get; set; }

        public FrontShareCmsConsentTextsSdo CmsTexts { get; set; }

        public abstract ShareDetailTypeSdo Type { get; }

        public bool HideCommentBox { get; set; }

        public List<ShareableMediaSdo> ShareableMedias { get; set; }

        public MainVideoInfosSdo ShareableVideo { get; set; }

        public int? CommentMaxLength { get; set; }

        public bool CanUserOpenAIContentGeneration { get; set; }

        public bool DisplayAddToQueueButton { get; set; }

        /// <summary>
        /// Asks the target network whether its previews show a description and a title, then has
        /// TileData compare itself with UrlData. TileData must be set, and UrlData is read by that
        /// comparison.
        /// </summary>
        public bool BothPreviewAreTheSame(SocialNetworkNameSdo targetNetwork, bool checkImg, string shortenerDomain)
        {
            bool checkDesc = targetNetwork.SharePreviewContainsDescription();
            bool checkTitle = targetNetwork.SharePreviewContainsTitle();

            return this.TileData.TileIsSameAsUrlInfos(this.UrlData, checkImg, checkDesc, shortenerDomain, checkTitle);
        }

        public bool HasAccesToEltariaAI { get; set; }

        public bool UserCanCommentPost { get; set; }

        public int PostSchedulingMaxDays { get; set; }
    }
}
