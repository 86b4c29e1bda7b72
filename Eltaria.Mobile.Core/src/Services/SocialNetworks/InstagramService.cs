/*
 * Shares a post to Instagram and then records the share with the backend. SendToInstagramAsync
 * first checks that the Instagram app is installed. HandleInstagramShare then picks a route. A
 * main video marked shareable from mobile goes through the InstagramShareVideoViewModel screen.
 * Otherwise, a post with an image URL goes through an optional help popup, and the image is saved
 * and Instagram opened with the post text. After a completed hand-off, the service requests a
 * share link as the social action, refreshes and updates the post, clears calendar-keyed cache
 * entries and publishes ShareDoneMessage. Each return path of SendToInstagramAsync publishes a
 * ReportUgcShareLinkRetrieveMessage with false.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Maui.ApplicationModel;
using MvvmCross;
using Eltaria.DataObject.Media;
using Eltaria.DataObject.Post;
using Eltaria.DataObject.SocialNetwork;
using Eltaria.DataObject.WebAPI.ApiResponses.Share;
using Eltaria.Mobile.Client.Clients;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.Models.ToastMessaging;
using Eltaria.Mobile.Core.CrossPlugins;
using Eltaria.Mobile.Core.Messenging;
using Eltaria.Mobile.Core.Messenging.ShareUgc;
using Eltaria.Mobile.Core.Services.Cache;
using Eltaria.Mobile.Core.Services.Navigation;
using Eltaria.Mobile.Core.Services.Notifications;
using Eltaria.Mobile.Core.Services.Posts;
using Eltaria.Mobile.Core.Services.Preferences;
using Eltaria.Mobile.Core.Services.SocialActions;
using Eltaria.Mobile.Core.Services.Tracking;
using Eltaria.Mobile.Core.ViewModels.Share;
using Eltaria.Mobile.EmbeddedResources;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.Share;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.SocialActions;

namespace Eltaria.Mobile.Core.Services.SocialNetworks
{
    internal class InstagramService : ServiceBase
    {
        private static readonly object Instancelock = new object();

        private static InstagramService _instance;

        /// <summary>
        /// Double-checked locking: the unlocked null test skips the lock once the instance exists,
        /// and the second test inside the lock stops two threads that both saw null from each
        /// creating an instance.
        /// </summary>
        public static InstagramService Instance
        {
            get
            {
                if (_instance == null)
                {
                    lock (Instancelock)
                    {
                        if (_instance == null)
                        {
                            _instance = new InstagramService();
                        }
                    }
                }
                return _instance;
            }
        }

        /// <summary>
        /// Returns false when the app is missing or the user does not complete the share. Otherwise
        /// it returns whether the backend social action succeeded. The post update, cache clear and
        /// ShareDoneMessage still run even when that action fails.
        /// </summary>
        public async Task<bool> SendToInstagramAsync(CancellationToken ct, EltariaPostSdo post, Type viewModelFromType)
        {
            if (!await XService.Instance.InstagramClient.IsInstalled())
            {
                ToastMessagingService.Instance.SendToast(this, ToastMessageType.Info, EmbeddedResources.Share.TxtNeedsInstallAppLabel);
                EltariaMvxMessenger.Instance.Publish(new ReportUgcShareLinkRetrieveMessage(this, false));
                return false;
            }

            if (!await HandleInstagramShare(post, viewModelFromType))
            {
                EltariaMvxMessenger.Instance.Publish(new ReportUgcShareLinkRetrieveMessage(this, false));
                return false;
            }
            
            EltariaMvxMessenger.Instance.Publish(new ReportUgcShareLinkRetrieveMessage(this, false));
            
            // The share is recorded with the backend only after the user finished the Instagram
            // flow, and the result of that request becomes the return value.
            var success = await AddInstagramShareSocialAction(post.Id);
            // The fetched post is not used here; the share mode below is set on the instance
            // passed in.
            await PostService.Instance.GetByIdAsync(post.Id, CancellationToken.None);
            
            post?.SetPostShareMode(SocialNetworkNameSdo.instagram, null, PostShareModePCL.NOW);
            
            if (post != null)
            {
                await SocialActionUpdaterService.Instance.UpdatePostAfterSocialActionAsync(post);
            }
            
            // Drops every cached entry whose key contains the text "Calendar", so calendar data is
            // fetched again after the share.
            await CacheService.Instance.ClearCacheThatContainsKeys(new() { nameof(Calendar) });
            
            EltariaMvxMessenger.Instance.Publish(new Messenging.SocialActions.ShareDoneMessage(this)
            {
                TargetNetworkType = SocialNetworkNameSdo.instagram,
                PostId = post.Id
            });
            return success;
        }

        /// <summary>
        /// Returns true when preferences disable the popup, or when the popup closes with any
        /// result other than Cancel. A null result, meaning the popup was dismissed, counts as
        /// declined.
        /// </summary>
        private async Task<bool> HandleInstagramHelpPopup(Type viewModelFromType)
        {
            if (PreferencesService.Instance.ShowInstagramHelpPopup)
            {
                var popupResult = await NavigationService.Instance.Navigate<InstagramAlertViewModel,
                    InstagramAlertViewModel.Navigation, NavigationResults.EnumResult>(
                    new(
                        viewModelFromType),cancellationToken: default);
                if (popupResult == null || popupResult.Value == NavigationResults.SimpleResultType.Cancel)
                {
                    // user didnt want help or popup was closed without pressing anything
                    return false;
                };
            }

            return true;
        }
        
        /// <summary>
        /// Video takes priority over image: a post with a shareable main video never falls back to
        /// the picture route, even if the video flow is cancelled. A post with neither a video nor
        /// an image URL returns false without showing any UI.
        /// </summary>
        private async Task<bool> HandleInstagramShare(EltariaPostSdo post, Type viewModelFromType)
        {
            if (post.MainVideo != null && post.MainVideo.CanBeSharedToInstagramFromMobile)
            {
                return await HandleInstagramShareVideo(post, viewModelFromType);
            }

            if (!string.IsNullOrWhiteSpace(post.GetImageUrl()))
            {
                if(!await HandleInstagramHelpPopup(viewModelFromType))
                {
                    EltariaMvxMessenger.Instance.Publish(new ReportUgcShareLinkRetrieveMessage(this, false));
                    return false;
                }
                return await HandleInstagramSharePicture(post);
            }
            
            return false;
        }

        private async Task<bool> HandleInstagramSharePicture(EltariaPostSdo post)
        {
            // The caption is the post text, falling back to the title when the text is null or
            // empty.
            var wallText = string.IsNullOrEmpty(post?.Text) ? post.Title : post.Text;
            var result = await XService.Instance.InstagramClient.SaveAndOpenInstagram(post.GetImageUrl(), wallText);
            if (!result)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Opens the video share screen and awaits its result. Only Done counts as success, so a
        /// null result, Cancel or any other value returns false.
        /// </summary>
        private async Task<bool> HandleInstagramShareVideo(EltariaPostSdo post, Type viewModelFromType)
        {
            var result = await NavigationService.Instance
                       .Navigate<InstagramShareVideoViewModel, InstagramShareVideoViewModel.Navigation,
                            NavigationResults.EnumResult>(
                            new(post, viewModelFromType), cancellationToken: default
                        );
            if (result == null || result.Value == NavigationResults.SimpleResultType.Cancel)
            {
                return false;
            }

            return result.Value == NavigationResults.SimpleResultType.Done;
        }

        /// <summary>
        /// Requests an Instagram share link tagged with the current tracking channel. The link
        /// itself is discarded; only Success matters.
        /// </summary>
        private async Task<bool> AddInstagramShareSocialAction(Guid postId)
        {
            var request = new GetShareLinkRequestPcl
            {
                ChannelId = TrackingService.Instance.ChannelNavigationTracker,
                PotId = postId,
                SocialNetwork = SocialNetworkNameSdo.instagram,
            };
            var response = await ShareService.Instance.GetShareLink(request);
            if (response == null || !response.Success)
            {
                // The toast shows the server message when the response exists and its message is
                // non-empty; otherwise it shows the generic share error label.
                var msg = response != null ? response.Message.IsNotNullOrEmpty()? response.Message : EmbeddedResources.Share.TxtShareUnknownErrorLabel : EmbeddedResources.Share.TxtShareUnknownErrorLabel;
                ToastMessagingService.Instance.SendToast(this, ToastMessageType.Error, msg);
                return false;
            }
            EltariaMvxMessenger.Instance.Publish(new ReportUgcShareLinkRetrieveMessage(this, false));

            return true;
        }

        /// <summary>
        /// Queries /Share/ShareVideoInstagram with the post id as the potId parameter. It returns
        /// null both when nothing comes back and when the download link is blank, so callers need
        /// only a null check.
        /// </summary>
        public async Task<ShareVideoInstagramResponsePcl?> GetShareableVideoDownloadInfos(Guid postId,
            CancellationToken ct)
        {
            const string path = "/Share/ShareVideoInstagram";
            var res = (await WebApiHttpClient.Instance.GetAsync<ShareVideoInstagramResponsePcl>(path, ct,
                queryParams: postId.ToQueryParameters("potId")));
            if (res == null || res.DownloadLink.IsNullOrWhiteSpace())
            {
                return null;
            }

            return res;
        }

        /// <summary>
        /// Hands a local video file path to the platform Instagram client.
        /// </summary>
        public async Task ShareVideo(string videoPath)
        {
            await XService.Instance.InstagramClient.ShareVideo(videoPath);
        }
    }
}
