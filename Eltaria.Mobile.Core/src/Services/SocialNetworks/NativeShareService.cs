/*
 * Shares a post through the platform's native share sheet. Share asks ShareService for a generic
 * share link tagged with the current tracking channel, then reports that link retrieval has ended.
 * When a usable link comes back, it clears calendar-keyed cache entries and passes the post's wall
 * text and the link to the native share client. A lazily created singleton provides the instance.
 */
using System.Threading.Tasks;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.Share;
using MvvmCross;
using Eltaria.DataObject.Post;
using Eltaria.DataObject.SocialNetwork;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.Models.ToastMessaging;
using Eltaria.Mobile.Core.CrossPlugins;
using Eltaria.Mobile.Core.Messenging;
using Eltaria.Mobile.Core.Messenging.ShareUgc;
using Eltaria.Mobile.Core.Services.Cache;
using Eltaria.Mobile.Core.Services.Notifications;
using Eltaria.Mobile.Core.Services.SocialActions;
using Eltaria.Mobile.Core.Services.Tracking;
using Eltaria.Mobile.EmbeddedResources;

namespace Eltaria.Mobile.Core.Services.SocialNetworks
{
    internal class NativeShareService : ServiceBase
    {
        private static readonly object Instancelock = new object();
        
        private static NativeShareService _instance;

        /// <summary>
        /// Double-checked locking, as in the other services, so concurrent first calls create only
        /// one instance.
        /// </summary>
        public static NativeShareService Instance
        {
            get
            {
                if (_instance == null)
                {
                    lock (Instancelock)
                    {
                        if (_instance == null)
                        {
                            _instance = new NativeShareService();
                        }
                    }
                }
                return _instance;
            }
        }

        /// <summary>
        /// Returns false and shows an error toast when the response is null, unsuccessful or has a
        /// blank link. The toast uses the server message, or the generic label when that message is
        /// null. Returns true once the native share call returns.
        /// </summary>
        public async Task<bool> Share(EltariaPostSdo post)
        {
            var request = new GetShareLinkRequestPcl
            {
                ChannelId = TrackingService.Instance.ChannelNavigationTracker,
                PotId = post.Id,
                SocialNetwork = SocialNetworkNameSdo.Generic,
            };
            var response = await ShareService.Instance.GetShareLink(request);
            // Published before the response is checked, so listeners learn the retrieval ended on
            // both success and failure.
            EltariaMvxMessenger.Instance.Publish(new ReportUgcShareLinkRetrieveMessage(this, false));
            
            if (response == null || !response.Success || string.IsNullOrWhiteSpace(response.Link))
            {
                var msg = response?.Message ?? Eltaria.Mobile.EmbeddedResources.Share.TxtShareUnknownErrorLabel;
                ToastMessagingService.Instance.SendToast(this, ToastMessageType.Error, msg);
                return false;
            }
            await CacheService.Instance.ClearCacheThatContainsKeys(new() { nameof(Calendar) });
            XService.Instance.NativeShareClient.Share(post.WallText(), response.Link);
            return true;
        }
    }
}
