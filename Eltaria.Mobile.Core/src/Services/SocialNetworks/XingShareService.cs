/*
 * Shares a post to Xing by fetching a tracked share link from ShareService and passing that link
 * to the Xing share client. The request carries the current navigation channel, the
 * post-as-your-own flag and the optional content id. The method returns no result, so a failure
 * shows up only as an error toast. The service is a lazily created singleton reached through
 * Instance.
 */
using System;
using System.Threading.Tasks;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.Share;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.Share;
using Eltaria.DataObject.SocialNetwork;
using Eltaria.Mobile.Common.Models.ToastMessaging;
using Eltaria.Mobile.Core.CrossPlugins;
using Eltaria.Mobile.Core.Messenging;
using Eltaria.Mobile.Core.Messenging.ShareUgc;
using Eltaria.Mobile.Core.Services.Notifications;
using Eltaria.Mobile.Core.Services.SocialActions;
using Eltaria.Mobile.Core.Services.Tracking;
using Eltaria.Mobile.EmbeddedResources;

namespace Eltaria.Mobile.Core.Services.SocialNetworks
{
    internal class XingShareService : ServiceBase
    {
        #region Singleton

        private static XingShareService? _instance;

        /// <summary>
        /// Double-checked locking: once the instance is set, later reads skip the lock, and the
        /// inner check stops racing threads from building a second instance.
        /// </summary>
        public static XingShareService Instance
        {
            get
            {
                if (_instance == null)
                {
                    lock (Instancelock)
                    {
                        if (_instance == null)
                        {
                            _instance = new XingShareService();
                        }
                    }
                }

                return _instance;
            }
        }

        #endregion

        private static readonly object Instancelock = new object();


        public async Task Share(Guid postId, bool isPostAsYourOwn, Guid? postSocContentId)
        {
            var request = new GetShareLinkRequestPcl()
                          {
                              ChannelId = TrackingService.Instance.ChannelNavigationTracker,
                              PotId = postId,
                              SocialNetwork = SocialNetworkNameSdo.xing,
                              IsPostAsYourOwn = isPostAsYourOwn,
                              PscId = postSocContentId
                          };

            ShareGetShareLinkResponsePcl? link = await ShareService.Instance.GetShareLink(request);

            // Failure covers a null response, a Success value that is not true, or a blank link.
            // The toast uses the server message unless that message is null.
            if (link?.Success != true || string.IsNullOrWhiteSpace(link.Link))
            {
                string? message = (link?.Message) ?? EmbeddedResources.Share.TxtShareUnknownErrorLabel;
                ToastMessagingService.Instance.SendToast(this,
                                                         ToastMessageType.Error,
                                                         message);
                return;
            }

            // The failure path returns without publishing, so this retrieve message is sent only
            // once a usable link exists.
            EltariaMvxMessenger.Instance.Publish(new ReportUgcShareLinkRetrieveMessage(this, false));

            await XService.Instance.XingShareClient.Share(link.Link);
        }
    }
}
