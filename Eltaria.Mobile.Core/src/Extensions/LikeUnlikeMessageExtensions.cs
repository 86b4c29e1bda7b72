/*
 * Turns a reaction update message into the payloads used to send a like. One payload carries post,
 * network, channel, reaction and tracking context; the other carries only the post id.
 */
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.SocialActions;
using Eltaria.Mobile.Core.MessageBus.Messages.SocialActions;
using Eltaria.Mobile.Core.Services.Tracking;

namespace Eltaria.Mobile.Core.Extensions
{
    public static class LikeUnlikeMessageExtensions
    {
        public static LikeAction ToLikeAction(this ReactionUpdateMessage message)
        {
            // Post must be non-null on the message, since its Id is read here and in
            // ToSocLikeRequestPcl.
            var likeAction = new LikeAction
                                 {
                                     PostId = message.Post.Id,
                                     TargetNetworkType = message.TargetNetworkType,
                                     Context = TrackingService.Instance.ActionContext,
                                     ChannelId = message.ChannelId,
                                     ReactionType = message.ReactionTypeString
                                 };

            // LikeType is assigned only when a reaction type is present; otherwise it keeps
            // LikeAction's initial value, while the ReactionType string is always copied.
            if (message.ReactionType.HasValue)
                likeAction.LikeType = message.ReactionType.Value;

            return likeAction;
        }

        public static SocLikeRequestPcl ToSocLikeRequestPcl(this ReactionUpdateMessage message)
        {
            return new SocLikeRequestPcl
                       {
                           PotId = message.Post.Id
                       };
        }
    }
}
