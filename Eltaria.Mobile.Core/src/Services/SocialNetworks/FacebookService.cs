/*
 * Shares a post to Facebook through a lazily created singleton. It first checks that the Facebook
 * app is installed. It then asks ShareService for a share link and publishes a report message on
 * the app messenger. Finally it hands the link and code to the Facebook client. Each failure path
 * shows a toast and returns without sharing.
 */
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.Share;
using Eltaria.DataObject.SocialNetwork;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Core.CrossPlugins;
using Eltaria.Mobile.Core.Messenging;
using Eltaria.Mobile.Core.Messenging.ShareUgc;
using Eltaria.Mobile.Core.Services.Notifications;
using static Eltaria.Mobile.Core.Services.Notifications.MvxMsgToast;
using Eltaria.Mobile.Core.Services.SocialActions;
using Eltaria.Mobile.EmbeddedResources;
using System;
using System.Threading.Tasks;

namespace Eltaria.Mobile.Core.Services.SocialNetworks
{
    class FacebookService : ServiceBase
    {
        #region ctor

        static FacebookService _instance;

        public static FacebookService Instance
        {
            get
            {
                // Double-checked locking: the outer test skips the lock once the instance exists,
                // and the inner test stops two threads that both passed the outer test from
                // creating two instances.
                if (_instance == null)
                {
                    lock (Instancelock)
                    {
                        if (_instance == null)
                            _instance = new FacebookService();
                    }
                }

                return _instance;
            }
        }

        /// <summary>
        /// Static readonly with an initializer, so it is set before the Instance getter can first
        /// run and lock on it.
        /// </summary>
        private static readonly object Instancelock = new object();

        #endregion

        /// <summary>
        /// channelId and contentId are optional. postId goes to the request's PotId, contentId to
        /// PscId, and shareItEditedLink is passed through unchanged.
        /// </summary>
        public async Task ShareLink(Guid? channelId, Guid postId, bool isPostAsYourOwn, Type viewModelFromType, string shareItEditedLink = null, Guid? contentId = null)
        {
            if (XService.Instance.FacebookClient.IsInstalled() == false)
            {
                ToastMessagingService.Instance.SendToast(this, Common.Models.ToastMessaging.ToastMessageType.Info, EmbeddedResources.Share.TxtNeedsInstallAppLabel, ToastLength.Long);
                return;
            }

            var request = new GetShareLinkRequestPcl
            {
                ChannelId = channelId,
                SocialNetwork = SocialNetworkNameSdo.facebook,
                IsPostAsYourOwn = isPostAsYourOwn,
                PotId = postId,
                ShareItEditedLink = shareItEditedLink,
                PscId = contentId,
            };

            var response = await ShareService.Instance.GetShareLink(request);

            // A null response, a failed response and a blank link are all treated as errors, so
            // the client never receives an empty link.
            if (response == null || response.Success == false || string.IsNullOrWhiteSpace(response.Link))
            {
                // Uses the server's message when there is one, otherwise the embedded
                // unknown-error text.
                var errorMessage = response?.Message ?? EmbeddedResources.Share.TxtShareUnknownErrorLabel;
                ToastMessagingService.Instance.SendToast(this, Common.Models.ToastMessaging.ToastMessageType.Error, errorMessage, ToastLength.Long);
                return;
            }

            // Report
            EltariaMvxMessenger.Instance.Publish(new ReportUgcShareLinkRetrieveMessage(this, false), false);

            // Send
            XService.Instance.FacebookClient.ShareLink(response?.Link, postId, response?.Code, viewModelFromType);
        }
    }
}
