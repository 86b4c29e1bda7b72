/*
 * Converts a share message into the ShareAction payload, copying its fields across, fixing the
 * share version and adding the current tracking context.
 */
using System;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.SocialActions;
using Eltaria.Mobile.Core.MessageBus.Messages.SocialActions;
using Eltaria.Mobile.Core.Services.Tracking;

namespace Eltaria.Mobile.Core.Extensions
{
    public static class ShareMessageExtensions
    {
        /// <summary>
        /// Reads message.Post.Id, so the message must carry a post. Context comes from the
        /// TrackingService singleton when this runs, not from the message, so converting the same
        /// message twice can give different contexts. Some fields are renamed, such as
        /// FormatedMessage to TargetShareComments.
        /// </summary>
        public static ShareAction ToShareAction(this ShareMessage message) => new ShareAction
        {
            PostId = message.Post.Id,
            TargetNetworkType = message.TargetNetworkType,
            TargetShareComments = message.FormatedMessage,
            PostShareMode = message.ShareMode,
            IsEndorsementChecked = message.IsEndorsementChecked,
            IsPostAsYourOwn = message.IsPostAsYourOwn,
            PostsocContentId = message.PostSocContentId,
            ShareItEditedLink = message.ShareItEditedLink,
            ShareVersion = 3,
            YammerGroupId = message.YammerGroupId,
            ScheduledInfo = message.ScheduleInfos,
            SocialAccountShareTarget = message.CompanyPage,
            MediasDisplayMode = message.MediasDisplayMode,
            Medias = message.Medias,
            ChannelId = message.ChannelId,
            CustomTitle = message.CMSCustomTitle,
            CustomDescription = message.CMSCustomText,
            CustomImage = message.CustomImage,
            NativeVideoMedId = message.NativeVideoMediaId,
            Context = TrackingService.Instance.ActionContext,
            TeamsShareTarget = message.TeamsShareTarget,
            Mentions = message.Mentions,
            TimeZone = message.TimeZone,
            SessionPopinIdAI = message.ShareAISessionId
        };
    }
}
