/*
 * A share step that lets the user either repost a post on Twitter or publish it as their own
 * tweet. PrepareImpl must run before Initialize, because InitializeLogic reads the stored
 * navigation payload, turns its JSON strings back into the post and share details, and builds the
 * labels and previews. Each command checks the company's Twitter share plugin setting. When it is
 * on, the command sends the post straight through TwitterService and closes the screen. When it is
 * off, it opens CustomizeTwitterShareViewModel with a serialized preview and any company page
 * picked through DoShowCompanyPages.
 */
using AsyncAwaitBestPractices;
using System;
using System.Threading.Tasks;
using MvvmCross.Commands;
using MvvmCross.Navigation;
using Newtonsoft.Json;
using Eltaria.DataObject.Post.Share;
using Eltaria.DataObject.SocialNetwork;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.Extensions;
using Eltaria.Mobile.Core.Services.Navigation;
using Eltaria.Mobile.Core.Services.Share;
using Eltaria.Mobile.Core.Services.SocialNetworks;
using Eltaria.Mobile.Core.ViewModels.Base;
using Eltaria.Mobile.Core.ViewModels.CompanyPage;
using Eltaria.Mobile.Core.ViewModels.Share.Base;
using Eltaria.Mobile.Core.ViewModels.Share.SubViewModels;
using Eltaria.Mobile.Core.ViewModels.Upload;
using Eltaria.Mobile.EmbeddedResources;

namespace Eltaria.Mobile.Core.ViewModels.Share.Twitter
{
    public class ShareTwitterChoosePayoViewModel : ShareChoosePayoOldBaseViewModel<ShareTwitterChoosePayoViewModel.Navigation>
    {
        /// <summary>
        /// The post and share details travel as JSON strings and are decoded in InitializeLogic.
        /// ViewModelFromType and ChannelId are not read here and are passed on unchanged to the
        /// customize step.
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

        private string _companyPageId;

        private string _userPicture;

        private string _username;

        private bool _hasMultiplePages;
        private bool _shouldDisplayCompanyPagesSelector;

        private Navigation _navigation;

        /// <summary>
        /// This relies on _navigation already being set by PrepareImpl; if it is not, the resulting
        /// exception is caught and logged inside InitializeLogic.
        /// </summary>
        public override Task Initialize()
        {
            return InitializeLogic();
        }

        public override void ViewAppeared()
        {
            // This runs on every appearance, so the bottom navigation stays hidden even after
            // returning from a pushed screen.
            this.IsBottomNavigationVisible(false);
        }

        /// <summary>
        /// Each read of these properties builds a new command that wraps the matching handler.
        /// </summary>
        public System.Windows.Input.ICommand RetweetCommand => new MvxAsyncCommand(DoRetweetCommand);

        public System.Windows.Input.ICommand PostAsYourOwnCommand => new MvxAsyncCommand(DoPostAsYourOwnCommand);

        public IMvxAsyncCommand ShowCompanyPagesCommand => new MvxAsyncCommand(DoShowCompanyPages);

        /// <summary>
        /// CompanyPageId, UserPicture and Username stay null until DoShowCompanyPages fills them,
        /// and both share commands forward them to the customize screen.
        /// </summary>
        public string CompanyPageId
        {
            get
            {
                return _companyPageId;
            }
            set
            {
                SetProperty(ref _companyPageId, value);
            }
        }

        public string UserPicture
        {
            get
            {
                return _userPicture;
            }

            set
            {
                SetProperty(ref _userPicture, value);
            }
        }

        public string Username
        {
            get
            {
                return _username;
            }

            set
            {
                SetProperty(ref _username, value);
            }
        }

        public bool HasMultiplePages
        {
            get
            {
                return _hasMultiplePages;
            }

            set
            {
                SetProperty(ref _hasMultiplePages, value);
            }
        }

        public bool ShouldDisplayCompanyPagesSelector
        {
            get
            {
                return _shouldDisplayCompanyPagesSelector;
            }

            set
            {
                SetProperty(ref _shouldDisplayCompanyPagesSelector, value);
            }
        }

        protected override void PrepareImpl(Navigation parameter)
        {
            _navigation = parameter;
            // ChannelId is copied onto the base property here so that both share commands can
            // forward it.
            ChannelId = parameter.ChannelId;
        }

        /// <summary>
        /// Leaving this step drops the share being prepared; the back press is consumed.
        /// </summary>
        public bool CancelScheduledShare()
        {
            // The close is not awaited, so the method can return its result at once.
            Close().SafeFireAndForget();
            return true;
        }

        private async Task InitializeLogic()
        {
            try
            {
                // A malformed string throws here; the catch below logs it and skips all later
                // steps, which leaves the labels and previews unset.
                Post = JsonConvert.DeserializeObject<DataObject.Post.EltariaPostSdo>(_navigation.SerializedPost);
                // The raw strings are kept alongside the decoded objects because the customize
                // step takes the serialized forms.
                SerializedPost = _navigation.SerializedPost;

                ShareDetails = JsonConvert.DeserializeObject<MobileShareDetailSdo>(_navigation.SerializedShareDetails);
                SerializedShareDetails = _navigation.SerializedShareDetails;

                TargetNetwork = _navigation.TargetNetwork;
                IsFirstStep = _navigation.IsFirstStep;

                // This order matters: InitRetweet and InitPostAsYourOwnPreview both read Post and
                // ShareDetails, so those must be assigned first.
                InitShareQuestion();
                InitRetweet();
                await InitPostAsYourOwnPreview();
            }
            catch (Exception ex)
            {
                AppLogger.Instance.TrackException(ex);
            }
        }

        private void InitRetweet()
        {
            RepostLabel = ShareSocialNetworkInformationService.Instance.GetRepostLabel(TargetNetwork, Post.SocialNetwork(), Post.SocialAccountDisplayName);
            // The flag is true only for a non-empty tile image, so both null and "" give false.
            RepostHasImage = !string.IsNullOrEmpty(ShareDetails.TileData.Image);
            RepostDisplay = new PostSharePreviewViewModel(ShareDetails.TileData.Image, ShareDetails.TileData.Title, ShareDetails.TileData.Description, ShareDetails.TileData.Caption);
        }

        private async Task InitPostAsYourOwnPreview()
        {
            PostAsYourOwnLabel = ShareSocialNetworkInformationService.Instance.GetPostAsYourOwnLabel(TargetNetwork, Post.SocialNetwork(), Post);
            // Empty URL data gives the default preview and HasOgTags false; otherwise the preview
            // is built from the URL's image, title, description and caption.
            if (ShareDetails.UrlData.IsEmpty)
            {
                PostAsYourOwnDisplay = PostSharePreviewViewModel.GetDefault();
                HasOgTags = false;
            }
            else
            {
                HasOgTags = true;
                PostAsYourOwnDisplay = new PostSharePreviewViewModel(ShareDetails.UrlData.Image, ShareDetails.UrlData.Title, ShareDetails.UrlData.Description, ShareDetails.UrlData.Caption);
            }
        }

        public void InitShareQuestion()
        {
            ShareQuestion = EmbeddedResources.Share.ShareContentHowToQuestion;
        }

        private async Task DoRetweetCommand()
        {
            try
            {
                // With the plugin on, a post that came from Twitter is retweeted, while a post
                // from any other network is sent as a new tweet. The screen then closes only if
                // the send did not throw.
                if (EltariaApp.Instance.CurrentCompanyParameters.EnableTwitterSharePlugin)
                {
                    if (Post.SocialNetwork() == DataObject.SocialNetwork.SocialNetworkNameSdo.twitter)
                    {
                        await TwitterService.Instance.SendRetweetAsync(ShareDetails, Post);
                    }
                    else
                    {
                        await TwitterService.Instance.SendToTwitterAsync(Post);
                    }

                    await Close();
                }
                else
                {
                    // With the plugin off, the preview comes from the tile data. The fifth
                    // constructor argument is false here and true in the post-as-own command,
                    // which tells the customize screen which path it was opened for.
                    var serializedManualUrlTile = JsonConvert.SerializeObject(ShareDetails.GetPostSharePreviewFromTile());

                    await ((IMvxNavigationService)NavigationService.Instance).Navigate<CustomizeTwitterShareViewModel, CustomizeTwitterShareViewModel.Navigation>(
                        new CustomizeTwitterShareViewModel.Navigation(SerializedPost, SerializedShareDetails, serializedManualUrlTile,
                        TargetNetwork, false, false, _navigation.ViewModelFromType, ChannelId, CompanyPageId, UserPicture, Username, null));
                }
            }
            catch (Exception ex)
            {
                // Failures are only logged, so the screen stays open and the user can try again.
                AppLogger.Instance.TrackException(ex);
            }
        }

        private async Task DoPostAsYourOwnCommand()
        {
            try
            {
                if (EltariaApp.Instance.CurrentCompanyParameters.EnableTwitterSharePlugin)
                {
                    // Unlike the retweet command, the plugin path here sends a new tweet whatever
                    // network the post came from.
                    await TwitterService.Instance.SendToTwitterAsync(Post);
                    await Close();
                }
                else
                {
                    // The preview is built from the URL data rather than from the tile data used
                    // by the retweet path.
                    var serializedManualUrlTile = JsonConvert.SerializeObject(ShareDetails.GetPostSharePreviewFromUrl());

                    await ((IMvxNavigationService)NavigationService.Instance).Navigate<CustomizeTwitterShareViewModel, CustomizeTwitterShareViewModel.Navigation>(
                        new CustomizeTwitterShareViewModel.Navigation(SerializedPost, SerializedShareDetails, serializedManualUrlTile,
                        TargetNetwork, true, false, _navigation.ViewModelFromType, ChannelId, CompanyPageId, UserPicture, Username, null));
                }
            }
            catch (Exception ex)
            {
                AppLogger.Instance.TrackException(ex);
            }
        }

        private async Task DoShowCompanyPages()
        {
            CompanyPageViewModel companyPageViewModel = null;
            // The chooser opens only for facebook or linkedin. For any other target, including
            // twitter, the result stays null and the method returns early.
            if (TargetNetwork == DataObject.SocialNetwork.SocialNetworkNameSdo.facebook || TargetNetwork == DataObject.SocialNetwork.SocialNetworkNameSdo.linkedin)
            {
                companyPageViewModel = await NavigationService.Instance.Navigate<CompanyPagesChooserViewModel, CompanyPagesChooserViewModel.Navigation, CompanyPageViewModel>(new CompanyPagesChooserViewModel.Navigation(TargetNetwork, false));
            }
            // A null result leaves the three page fields as they were, so earlier choices survive.
            if (companyPageViewModel == null)
            {
                return;
            }
            // These three values are what both share commands pass on, so a page picked here
            // decides the account shown on the customize screen.
            UserPicture = companyPageViewModel.CompanyPage.AccountPictureUrl;
            Username = companyPageViewModel.CompanyPage.Text;
            CompanyPageId = companyPageViewModel.CompanyPage.Id;
        }
    }
}
