/*
 * Shares a post to WhatsApp by fetching a tracked share link from ShareService and handing a
 * WhatsApp URI built from it to the WhatsApp client. The request carries the current navigation
 * channel, the post-as-your-own flag and the optional content id passed in. A failed request shows
 * an error toast and returns false. On success the method returns true as soon as the URI has been
 * passed to the client. The service is a lazily created singleton reached through Instance.
 */
using System;
using System.Threading.Tasks;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.Share;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.Share;
using Eltaria.DataObject.SocialNetwork;
using Eltaria.Mobile.Common.Models.ToastMessaging;
using Eltaria.Mobile.Core.CrossPlugins;
using Eltaria.Mobile.Core.CrossPlugins.ExternalLinks;
using Eltaria.Mobile.Core.Messenging;
using Eltaria.Mobile.Core.Messenging.ShareUgc;
using Eltaria.Mobile.Core.Services.Notifications;
using Eltaria.Mobile.Core.Services.SocialActions;
using Eltaria.Mobile.Core.Services.Tracking;
using Eltaria.Mobile.EmbeddedResources;

namespace Eltaria.Mobile.Core.Services.SocialNetworks
{
    internal class WhatsAppService : ServiceBase
    {
        private static WhatsAppService? _instance;

        /// <summary>
        /// Double-checked locking creates the single instance on first access, and later reads skip
        /// the lock.
        /// </summary>
        public static WhatsAppService Instance
        {
            get
            {
                if (_instance == null)
                {
                    lock (Instancelock)
                    {
                        if (_instance == null)
                        {
                            _instance = new WhatsAppService();
                        }
                    }
                }

                return _instance;
            }
        }

        private static readonly object Instancelock = new object();


        public async Task<bool> Share(Guid postId, bool isPostAsYourOwn, Guid? postSocContentId)
        {
            GetShareLinkRequestPcl shareApiRequest = new()
                                                     {
                                                         ChannelId = TrackingService.Instance.ChannelNavigationTracker,
                                                         PotId = postId,
                                                         IsPostAsYourOwn = isPostAsYourOwn,
                                                         PscId = postSocContentId,
                                                         SocialNetwork = SocialNetworkNameSdo.whatsapp,
                                                     };

            ShareGetShareLinkResponsePcl? link = await ShareService.Instance.GetShareLink(shareApiRequest);

            Uri? uri;

            // A missing response, an unsuccessful one, or one whose link is blank or whitespace
            // all count as failure. Only a null message falls back to the generic label.
            if (link?.Success != true || string.IsNullOrWhiteSpace(link.Link))
            {
                string message = link?.Message ?? EmbeddedResources.Share.TxtShareUnknownErrorLabel;
                ToastMessagingService.Instance.SendToast(this,
                                                         ToastMessageType.Error,
                                                         message);


                // The retrieve message is published on this path and on the success path alike, so
                // listeners are told in both cases.
                EltariaMvxMessenger.Instance.Publish(new ReportUgcShareLinkRetrieveMessage(this, false));
                return false;
            }

            EltariaMvxMessenger.Instance.Publish(new ReportUgcShareLinkRetrieveMessage(this, false));
            uri = ExternalLinksBuilder.GetWhatsAppUri("", link.Link!);

            XService.Instance.WhatsAppClient.ShareContent(uri);
            return true;
        }
    }
}
