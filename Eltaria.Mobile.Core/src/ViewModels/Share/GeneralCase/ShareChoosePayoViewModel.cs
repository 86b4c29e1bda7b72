/*
 * Turns the post and share details, which arrive as JSON strings in the navigation object, into
 * the two previews of this choice step and passes both strings on unchanged. PrepareImpl must run
 * first: it stores the navigation object that Initialize deserializes and that Customize later
 * reads for the calling screen's type. Initialize fills a label and a preview for each choice, the
 * tile for reposting and the URL data for posting as one's own. Both commands end in Customize,
 * which differs only in which preview of the share details it serializes for the customise screen.
 */
using System;
using System.Threading.Tasks;
using AsyncAwaitBestPractices;
using MvvmCross.Commands;
using MvvmCross.Navigation;
using Newtonsoft.Json;
using Eltaria.DataObject.Post.Share;
using Eltaria.DataObject.SocialNetwork;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.Extensions;
using Eltaria.Mobile.Core.Services.Navigation;
using Eltaria.Mobile.Core.Services.Share;
using Eltaria.Mobile.Core.ViewModels.Base;
using Eltaria.Mobile.Core.ViewModels.Share.Base;
using Eltaria.Mobile.Core.ViewModels.Share.SubViewModels;

namespace Eltaria.Mobile.Core.ViewModels.Share.GeneralCase
{
    /// <summary>
    /// First step of sharing a post to a network other than Twitter: reposting it as it is (its
    /// tile) or posting it as the user's own (its link preview). Either choice opens the customise
    /// screen with that preview.
    /// </summary>
    public class ShareChoosePayoViewModel : ShareChoosePayoOldBaseViewModel<ShareChoosePayoViewModel.Navigation>
    {
        /// <summary>
        /// Parameters of this step, with the post and share details kept as JSON so they can be
        /// forwarded unchanged.
        /// </summary>
        public class Navigation
        {
            public Navigation()
            {
            }

            public Navigation(string serializedPost, string serializedShareDetails, SocialNetworkNameSdo targetNetwork, bool isFirstStep, Type viewModelFromType, Guid? channelId)
            {
                SerializedPost = serializedPost;
                TargetNetwork = targetNetwork;
                SerializedShareDetails = serializedShareDetails;
                IsFirstStep = isFirstStep;
                ViewModelFromType = viewModelFromType;
                ChannelId = channelId;
            }

            public Guid? ChannelId { get; set; }
            public SocialNetworkNameSdo TargetNetwork { get; set; }
            public string SerializedPost { get; set; }
            public string SerializedShareDetails { get; set; }
            public bool IsFirstStep { get; set; }
            public Type ViewModelFromType { get; set; }
        }

        /// <summary>
        /// Set in PrepareImpl and read by Initialize and Customize; both throw inside their try
        /// blocks if it is still null, and only log.
        /// </summary>
        private Navigation _navigation;

        /// <summary>
        /// Each read builds a new command; both run Customize and differ only in the flag.
        /// </summary>
        public IMvxAsyncCommand RepostCommand => new MvxAsyncCommand(() => Customize(false));

        public IMvxAsyncCommand PostAsYourOwnCommand => new MvxAsyncCommand(() => Customize(true));

        /// <summary>
        /// Keeps both the deserialized objects, used for the labels and previews, and the raw JSON,
        /// forwarded by Customize. A failure at any step is logged and the properties after it stay
        /// unset.
        /// </summary>
        public override Task Initialize()
        {
            try
            {
                Post = JsonConvert.DeserializeObject<DataObject.Post.EltariaPostSdo>(_navigation.SerializedPost);
                SerializedPost = _navigation.SerializedPost;
                ShareDetails = JsonConvert.DeserializeObject<MobileShareDetailSdo>(_navigation.SerializedShareDetails);
                SerializedShareDetails = _navigation.SerializedShareDetails;
                TargetNetwork = _navigation.TargetNetwork;
                IsFirstStep = _navigation.IsFirstStep;

                ShareQuestion = EmbeddedResources.Share.ShareContentHowToQuestion;
                RepostLabel = ShareSocialNetworkInformationService.Instance.GetRepostLabel(TargetNetwork, Post.SocialNetwork(), Post.SocialAccountDisplayName);
                // An empty or null tile image counts as no image.
                RepostHasImage = !string.IsNullOrEmpty(ShareDetails.TileData.Image);
                RepostDisplay = new PostSharePreviewViewModel(ShareDetails.TileData.Image, ShareDetails.TileData.Title, ShareDetails.TileData.Description, ShareDetails.TileData.Caption);

                PostAsYourOwnLabel = ShareSocialNetworkInformationService.Instance.GetPostAsYourOwnLabel(TargetNetwork, Post.SocialNetwork(), Post);
                // When the URL data is empty, the post-as-own side shows the default preview
                // instead of an empty one.
                HasOgTags = !ShareDetails.UrlData.IsEmpty;
                PostAsYourOwnDisplay = HasOgTags
                    ? new PostSharePreviewViewModel(ShareDetails.UrlData.Image, ShareDetails.UrlData.Title, ShareDetails.UrlData.Description, ShareDetails.UrlData.Caption)
                    : PostSharePreviewViewModel.GetDefault();
            }
            catch (Exception ex)
            {
                AppLogger.Instance.TrackException(ex);
            }

            return Task.CompletedTask;
        }

        public override void ViewAppeared()
        {
            this.IsBottomNavigationVisible(false);
        }

        protected override void PrepareImpl(Navigation parameter)
        {
            // ChannelId is copied here so Customize can forward it; the rest waits for Initialize.
            _navigation = parameter;
            ChannelId = parameter.ChannelId;
        }

        /// <summary>
        /// Leaving this step drops the share being prepared; the back press is consumed.
        /// </summary>
        public bool CancelScheduledShare()
        {
            // The close is not awaited; returning true reports the back press as handled, even if
            // the close later fails.
            Close().SafeFireAndForget();
            return true;
        }

        private async Task Customize(bool isPostAsYourOwn)
        {
            try
            {
                // True takes the preview from the URL data, false from the tile, matching the two
                // commands.
                var preview = isPostAsYourOwn ? ShareDetails.GetPostSharePreviewFromUrl() : ShareDetails.GetPostSharePreviewFromTile();
                // The chosen preview is serialized, so the customise screen gets post, share
                // details and preview all as JSON, together with the network, the flag and the
                // calling screen's type.
                await ((IMvxNavigationService)NavigationService.Instance).Navigate<CustomizeShareViewModel, CustomizeShareViewModel.Navigation>(
                    new CustomizeShareViewModel.Navigation(SerializedPost, SerializedShareDetails, JsonConvert.SerializeObject(preview),
                        TargetNetwork, isPostAsYourOwn, false, _navigation.ViewModelFromType, ChannelId));
            }
            catch (Exception ex)
            {
                // A failed navigation is only logged; the user stays on this step.
                AppLogger.Instance.TrackException(ex);
            }
        }
    }
}
