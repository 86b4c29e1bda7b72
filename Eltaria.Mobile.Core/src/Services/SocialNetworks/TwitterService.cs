/*
 * Shares posts to Twitter in two ways: retweeting an existing item by its id, or posting a share
 * link fetched from the server. Both public entry points first mark the post as shared locally,
 * switch its Twitter share button on and push that update through SocialActionUpdaterService, then
 * publish a ShareDoneMessage, wait one second and call the Twitter client. Both paths also request
 * a tracked share link from ShareService, tagged with the current navigation channel, and show an
 * error toast when none comes back. The class is a lazily created singleton reached through
 * Instance.
 */
#nullable enable
using System;
using System.Linq;
using System.Threading.Tasks;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.Share;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.Share;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.SocialActions;
using Eltaria.DataObject.Post;
using Eltaria.DataObject.Post.Share;
using Eltaria.DataObject.SocialActions;
using Eltaria.DataObject.SocialNetwork;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.Models.ToastMessaging;
using Eltaria.Mobile.Core.CrossPlugins;
using Eltaria.Mobile.Core.Messenging;
using Eltaria.Mobile.Core.Messenging.ShareUgc;
using Eltaria.Mobile.Core.Messenging.SocialActions;
using Eltaria.Mobile.Core.Services.Notifications;
using Eltaria.Mobile.Core.Services.SocialActions;
using Eltaria.Mobile.Core.Services.Tracking;
using Eltaria.Mobile.EmbeddedResources;

namespace Eltaria.Mobile.Core.Services.SocialNetworks
{
    public partial class TwitterService : ServiceBase
    {
        private static TwitterService? _instance;

        /// <summary>
        /// Double-checked locking: the outer null test skips the lock once the instance exists, and
        /// the inner test stops two threads that both passed the outer test from each creating an
        /// instance.
        /// </summary>
        public static TwitterService Instance
        {
            get
            {
                if (_instance == null)
                {
                    lock (Instancelock)
                    {
                        if (_instance == null)
                        {
                            _instance = new TwitterService();
                        }
                    }
                }

                return _instance;
            }
        }

        private static readonly object Instancelock = new object();

        /// <summary>
        /// Returns false only when post is null. Otherwise it returns true once the retweet call
        /// finishes, even if the share link request failed and showed a toast, because the link it
        /// returns is not used here.
        /// </summary>
        public async Task<bool> SendRetweetAsync(ShareDetailSdo shareDetail, EltariaPostSdo? post)
        {
            if (post == null)
            {
                return false;
            }

            await MarkPostSharedOnTwitter(post);
            await AddTwitterShareSocialAction(post.Id);

            EltariaMvxMessenger.Instance.Publish(new ShareDoneMessage(this)
                                                   {
                                                       TargetNetworkType = SocialNetworkNameSdo.twitter,
                                                       PostId = post.Id,
                                                       ShareMode = PostShareModePCL.ShareOnTwitter,
                                                       ScheduleInfos = null
                                                   });


            await Task.Delay(1000); // we have to wait a few miliseconds for the share to update on twitter
            await XService.Instance.TwitterClient.Retweet(shareDetail.Id);

            return true;
        }

        /// <summary>
        /// Expects the post to carry a Twitter share action in WallAvailableActions; if none
        /// matches, the state assignment throws. The returned task is the updater's, so callers
        /// that await it wait for the update to finish.
        /// </summary>
        private static Task MarkPostSharedOnTwitter(EltariaPostSdo post)
        {
            post.SetPostShareMode(SocialNetworkNameSdo.twitter,
                                  null,
                                  PostShareModePCL.ShareOnTwitter);

            post.WallAvailableActions.ToList().FirstOrDefault(a => a.Network == SocialNetworkNameSdo.twitter && a.Type == SocialButtonTypeSdo.Share)!.State =
                SocialButtonStateSdo.ON;

            return SocialActionUpdaterService.Instance.UpdatePostAfterSocialActionAsync(post);
        }

        /// <summary>
        /// Returns the share link, or null when the response is missing or not successful. In that
        /// case the toast shows the server message when the extension check reports it non-empty,
        /// and the generic share error label otherwise, including when link itself is null.
        /// </summary>
        private async Task<string?> AddTwitterShareSocialAction(Guid postId)
        {
            GetShareLinkRequestPcl shareApiRequest = new()
                                                     {
                                                         ChannelId = TrackingService.Instance.ChannelNavigationTracker,
                                                         PotId = postId,
                                                         SocialNetwork = SocialNetworkNameSdo.twitter
                                                     };

            ShareGetShareLinkResponsePcl? link = await ShareService.Instance.GetShareLink(shareApiRequest);

            if (link?.Success != true)
            {
                ToastMessagingService.Instance.SendToast(this,
                                                         ToastMessageType.Error,
                                                         (link?.Message.IsNotNullOrEmpty() == true) ? link.Message : EmbeddedResources.Share.TxtShareUnknownErrorLabel);
                return null;
            }

            return link.Link;
        }

        /// <summary>
        /// Returns true in every case; when no link came back, nothing is posted and the user
        /// learns of it only through the toast. The retrieve message is published either way, with
        /// false.
        /// </summary>
        public async Task<bool> ShareLinkToTwitter(Guid postId)
        {
            string? link = await AddTwitterShareSocialAction(postId);
            if (link != null)
            {
                await XService.Instance.TwitterClient.ShareLinkTwitter(link);
            }

            EltariaMvxMessenger.Instance.Publish(new ReportUgcShareLinkRetrieveMessage(this, false));
            return true;
        }

        public async Task<bool> SendToTwitterAsync(EltariaPostSdo? post = null)
        {
            if (post == null)
            {
                return false;
            }

            await MarkPostSharedOnTwitter(post);

            EltariaMvxMessenger.Instance.Publish(new ShareDoneMessage(this)
                                                   {
                                                       TargetNetworkType = SocialNetworkNameSdo.twitter,
                                                       PostId = post!.Id,
                                                       ShareMode = PostShareModePCL.ShareOnTwitter,
                                                       ScheduleInfos = null
                                                   });

            await Task.Delay(1000); // we have to wait a few miliseconds for the share to update on twitter
            return await ShareLinkToTwitter(post.Id);
        }
    }
}
