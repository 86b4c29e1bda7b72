/*
 * Gathers everything needed to share a post to a target network as one message. This includes the
 * comment text, the share mode, endorsement and posting options, schedule, medias, custom titles,
 * text and image, Teams target, mentions and time zone. The base class stores the network, post
 * and channel. The constructor copies every argument into a property and builds FormatedMessage
 * from the comment.
 */
using MvvmCross;
using System;

using Renlaro.ZalreTix.WebAPI.Entities.PCL.SocialActions;//For ShareMode

using Eltaria.DataObject.Moderation;
using Eltaria.DataObject.Post;
using Eltaria.DataObject.SocialNetwork;

using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Utils;
using System.Collections.Generic;
using Eltaria.DataObject.SocialActions;
using Eltaria.DataObject.Post.Share.ShareOption;
using Eltaria.Mobile.Common.EltariaShare;
using Eltaria.DataObject.MicrosoftTeams;
using Eltaria.DataObject.SocialNetwork.User;

namespace Eltaria.Mobile.Core.MessageBus.Messages.SocialActions
{
    public class ShareMessage : SocialActionMessage
    {
        #region Constructors

        /// <summary>
        /// Only the public constructor calls this, so every message is built with the full list of
        /// share arguments.
        /// </summary>
        private ShareMessage(object sender, SocialNetworkNameSdo targetNetworkType, EltariaPostSdo post, Guid? channelId) : base(sender, targetNetworkType, post, channelId)
        {

        }

        /// <summary>
        /// Optional arguments default to null, except displayMode, which defaults to CAROUSEL.
        /// TargetNetworkType is assigned again after the base constructor has already set it, and
        /// both assignments use the same value.
        /// </summary>
        public ShareMessage(
            object sender, 
            EltariaPostSdo post,
            SocialNetworkNameSdo targetNetworkType,
            string comment,
            PostShareModePCL shareMode,
            bool isEndorsementChecked,
            bool isPostAsYourOwn,
            Guid? postSocContentId,
            string shareItEditedLink,
            long? yammerGroupId,
            ScheduleInfoSdo scheduleInfos,
            Guid? channelId,
            string companyPage = null,
            List<ShareableMediaSdo> medias = null,
            MediasDisplayModeSdo displayMode = MediasDisplayModeSdo.CAROUSEL,
            string cmsCustomTitle = null,
            string cmsCustomText = null,
            string customImage = null,
            Guid? nativeVideoMediaId = null,
            TeamsShareTargetSdo teamsShareTarget = null,
            List<SocialNetworkUserSdo> mentions = null,
            string timeZone = null,
            Guid? shareAISessionId = null) : this(sender, targetNetworkType, post, channelId)
        {
            TargetNetworkType = targetNetworkType;
            ShareMode = shareMode;
            IsEndorsementChecked = isEndorsementChecked;
            IsPostAsYourOwn = isPostAsYourOwn;
            PostSocContentId = postSocContentId;
            ShareItEditedLink = shareItEditedLink;
            YammerGroupId = yammerGroupId;
            ScheduleInfos = scheduleInfos;

            // By default the formatted message is just the comment, unchanged.
            FormatedMessage = comment;

            CompanyPage = companyPage;

            Medias = medias;
            MediasDisplayMode = displayMode;

            CMSCustomTitle = cmsCustomTitle;
            CMSCustomText = cmsCustomText;

            CustomImage = customImage;
            NativeVideoMediaId = nativeVideoMediaId;
            TeamsShareTarget = teamsShareTarget;

            Mentions = mentions;
            TimeZone = timeZone;
            ShareAISessionId = shareAISessionId;

            // The edited link is appended only when both the target network and the post's own
            // network are none.
            if (this.TargetNetworkType == SocialNetworkNameSdo.none && post.SocialNetwork() == SocialNetworkNameSdo.none)
            {
                // For example, comment "Nice" with edited link L gives "Nice L". If either value
                // is null or empty, the comment is kept unchanged.
                if (comment.IsNotNullOrEmpty() && shareItEditedLink.IsNotNullOrEmpty())
                {
                    FormatedMessage = $"{comment} {shareItEditedLink}";
                }
            }
        }
        #endregion

        #region Properties
        /// <summary>
        /// This is the text to send, which may differ from the comment argument because of the link
        /// appended above.
        /// </summary>
        public string FormatedMessage { get; set; }
        public PostShareModePCL ShareMode { get; set; }
        public bool IsEndorsementChecked { get; set; }
        public bool IsPostAsYourOwn { get; set; }
        public Guid? PostSocContentId { get; set; }
        public string ShareItEditedLink { get; set; }
        /// <summary>
        /// This holds a value only when the caller supplies a group id. Otherwise it is null.
        /// </summary>
        public long? YammerGroupId { get; set; }
        public ScheduleInfoSdo ScheduleInfos { get; set; }
        public string CompanyPage { get; set; }
        public List<ShareableMediaSdo> Medias { get; set; }
        public MediasDisplayModeSdo MediasDisplayMode { get; set; }
        public string CMSCustomTitle { get; set; }
        public string CMSCustomText { get; set; }
        public string CustomImage { get; set; }
        public Guid? NativeVideoMediaId { get; set; }
        public TeamsShareTargetSdo TeamsShareTarget { get; set; }
        public List<SocialNetworkUserSdo> Mentions { get; set; }
        public string TimeZone { get; set; }
        /// <summary>
        /// This is null unless the share came with an AI session id.
        /// </summary>
        public Guid? ShareAISessionId { get; set; }
        #endregion
    }
}
