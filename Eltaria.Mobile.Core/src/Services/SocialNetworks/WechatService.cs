/*
 * Shares a post to WeChat Moments through the WeChat client, and checks whether the WeChat app is
 * installed. ShareOnMoments fetches a tracked share link for the post from ShareService, tagged
 * with the current navigation channel, then hands the link and a preview to the client. Each
 * failure is reported both by a toast and by a false result. CanShareOnApp is a separate check
 * that warns the user when the app is missing. The service is a lazily created singleton reached
 * through Instance.
 */
using System;
using System.Threading.Tasks;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.Share;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.Share;
using Eltaria.DataObject.SocialNetwork;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.Models.Share;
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
    internal class WechatService : ServiceBase
    {
        private static WechatService? _instance;

        /// <summary>
        /// The outer null test avoids taking the lock after the first creation, and the inner one
        /// keeps two racing threads from each building an instance.
        /// </summary>
        public static WechatService Instance
        {
            get
            {
                if (_instance == null)
                {
                    lock (Instancelock)
                    {
                        if (_instance == null)
                        {
                            _instance = new WechatService();
                        }
                    }
                }

                return _instance;
            }
        }

        private static readonly object Instancelock = new object();


        public async Task<bool> ShareOnMoments(Guid postId, PostSharePreview? preview)
        {
            GetShareLinkRequestPcl shareApiRequest = new()
                                                     {
                                                         ChannelId = TrackingService.Instance.ChannelNavigationTracker,
                                                         PotId = postId,
                                                         SocialNetwork = SocialNetworkNameSdo.wechat
                                                     };

            ShareGetShareLinkResponsePcl? link = await ShareService.Instance.GetShareLink(shareApiRequest);
            // Published right after the request and before the result is checked, so listeners
            // hear about it on success and on failure alike.
            EltariaMvxMessenger.Instance.Publish(new ReportUgcShareLinkRetrieveMessage(this, false));

            // A response that succeeds but has a blank or whitespace link also counts as a
            // failure. Only a null message falls back to the generic label; an empty message
            // string is passed on as it is.
            if (link?.Success != true || string.IsNullOrWhiteSpace(link.Link))
            {
                string message = link?.Message ?? EmbeddedResources.Share.TxtShareUnknownErrorLabel;
                ToastMessagingService.Instance.SendToast(this,
                                                         ToastMessageType.Error,
                                                         message);
                return false;
            }

            // preview has its nullability suppressed here, so a null preview reaches the client
            // unchanged.
            bool result = await XService.Instance.WechatClient.ShareOnMoments(preview!,
                                                                              link.Link!);

            if (!result)
            {
                ToastMessagingService.Instance.SendToast(this,
                                                         ToastMessageType.Error,
                                                         EmbeddedResources.Share.TxtShareUnknownErrorLabel);
            }

            return result;
        }

        public async Task<bool> CanShareOnApp()
        {
            bool result = await XService.Instance.WechatClient.IsInstalled();
            if (!result)
            {
                ToastMessagingService.Instance.SendToast(this,
                                                         ToastMessageType.Warning,
                                                         EmbeddedResources.Share.TxtNeedsInstallAppLabel);
            }

            return result;
        }
    }
}
