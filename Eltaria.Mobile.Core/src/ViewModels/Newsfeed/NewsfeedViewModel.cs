/*
 * Drives the newsfeed screen: it loads the feed when the current company has it enabled, turns it
 * into item view models and opens post, community or kudos details on tap. Loading sets
 * IsNewsFeedEnabled, IsBusy, IsLoading, NewsFeedIsLoaded and NewsFeedIsEmpty around one awaited
 * service call, and a company change message forces a reload from the API. Messenger subscriptions
 * live from ViewCreated to ViewDestroy, while the gallery handler is attached on each
 * ViewAppearing, so media picked from the gallery starts content creation from this screen. Audio
 * player state messages are passed on to the post items in the feed.
 */
using System;
using System.Collections.Generic;
using Eltaria.Mobile.Core.CrossPlugins.Image;
using MvvmCross.Commands;
using MvvmCross.Plugin.Messenger;
using Eltaria.DataObject.NewsFeed;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.Models.Cache;
using Eltaria.Mobile.Core.Extensions;
using Eltaria.Mobile.Core.Services.Navigation;
using Eltaria.Mobile.Core.Services.Newsfeed;
using Eltaria.Mobile.Core.Services.Posts;
using Eltaria.Mobile.Core.Services.Resilience;
using Eltaria.Mobile.Core.Services.Users;
using Eltaria.Mobile.Core.ViewModels.Chat;
using Eltaria.Mobile.Core.ViewModels.Kudos;
using Eltaria.Mobile.Core.ViewModels.NewUserProfile.View;
using Eltaria.Mobile.Core.ViewModels.Ugc.Article;
using Eltaria.Mobile.Core.ViewModels.Ugc.MyContents;
using Eltaria.Mobile.Core.ViewModels.PostDetailViewers;
using Eltaria.Mobile.Core.ViewModels.Bookmarks;
using Eltaria.Mobile.Core.Messenging;
using Eltaria.Mobile.Core.Messenging.Audio;

using System.Threading.Tasks;
using System.Linq;
using System.Reactive.Linq;
using Eltaria.Mobile.EmbeddedResources;
using NewsfeedItemViewModel = Eltaria.Mobile.Core.ViewModels.Newsfeed.NewsfeedItemViewModel;
using Eltaria.Mobile.Core.ViewModels.Base;
using Eltaria.Mobile.Core.CrossPlugins;

namespace Eltaria.Mobile.Core.ViewModels.Newsfeed
{
    public class NewsfeedViewModel : BaseViewModel
    {
        #region Fields

        private bool _isNewsFeedEnabled;
        private IList<NewsfeedItemViewModel> _newsFeed;
        private bool _newsFeedIsLoaded;
        private bool _newsFeedIsEmpty;

        /// <summary>
        /// Both tokens are filled by SubscribeMessages and cleared by UnsubscribeMessages, each
        /// passed by ref.
        /// </summary>
        private MvxSubscriptionToken _refreshSubscriptionToken;
        private MvxSubscriptionToken _globalPlayerStateUpdatedMessage;

        #endregion

        #region ViewModel lifecycle

        /// <summary>
        /// The first load forces a refresh, so it reads from the API only and skips the cache.
        /// </summary>
        public override Task Initialize()
        {
            return InitializeLogic();
        }

        public override void ViewAppeared()
        {
            base.ViewAppeared();
            this.IsBottomNavigationVisible();
        }

        public override void ViewAppearing()
        {
            DoViewAppearing();
            base.ViewAppearing();
        }

        public override void ViewDisappearing()
        {
            DoViewDisappearing();

            base.ViewDisappearing();
        }

        /// <summary>
        /// Subscribing here and unsubscribing in ViewDestroy keeps the message handlers alive for
        /// the whole life of the view, not just while it is visible.
        /// </summary>
        public override void ViewCreated()
        {
            SubscribeMessages();

            base.ViewCreated();
        }

        public override void ViewDestroy(bool viewFinishing = true)
        {
            UnsubscribeMessages();

            base.ViewDestroy(viewFinishing);
        }

        #endregion

        #region Commands

        /// <summary>
        /// Each read builds a new command object around the same private handler; the other
        /// commands below follow the same pattern.
        /// </summary>
        public IMvxAsyncCommand<NewsfeedItemViewModel> ShowNewsCommand
        {
            get
            {
                return new MvxAsyncCommand<NewsfeedItemViewModel>(DoShowNewscommand);
            }
        }

        public IMvxAsyncCommand RefreshCommand
        {
            get
            {
                return new MvxAsyncCommand(DoRefreshNewsfeed);
            }
        }

        public IMvxAsyncCommand<Guid?> ShowUserDetailCommand
        {
            get
            {
                return new MvxAsyncCommand<Guid?>(DoShowUserDetailCommand);
            }
        }

        public IMvxAsyncCommand ShowMyContentsCommand
        {
            get
            {
                return new MvxAsyncCommand(DoShowMyContents);
            }
        }

        #endregion

        #region Props

        public string TxtPageTitle => MenuStrings.MenuEntryNewsfeed;

        public bool IsNewsFeedEnabled
        {
            get => _isNewsFeedEnabled;
            set => SetProperty(ref _isNewsFeedEnabled, value);
        }

        public IList<NewsfeedItemViewModel> NewsFeed
        {
            get => _newsFeed;
            set => SetProperty(ref _newsFeed, value);
        }

        public bool NewsFeedIsLoaded
        {
            get => _newsFeedIsLoaded;
            set => SetProperty(ref _newsFeedIsLoaded, value);
        }

        public bool NewsFeedIsEmpty
        {
            get => _newsFeedIsEmpty;
            set => SetProperty(ref _newsFeedIsEmpty, value);
        }

        #endregion

        #region Privates

        private void DoViewAppearing()
        {
            // The shared gallery client's subscriptions are reset before this screen's handler is
            // attached, each time the view appears.
            XService.Instance.ImageGalleryClient.ResetEventSubscriptions();
            XService.Instance.ImageGalleryClient.MediasChosenFromGallery += ImageGalleryClientOnImagesChosenFromGallery;

            // The creation context is fetched in the background and not awaited, so the view
            // appears without waiting; ContentCreationContext keeps its previous value until the
            // call completes.
            Task.Run(async () =>
            {
                ContentCreationContext = await UserService.Instance.GetCreateContentInfos(CancellationToken);
            });
        }

        private void DoViewDisappearing()
        {
            // The gallery handler is detached only on iOS; on other platforms it stays attached
            // after the view disappears.
            if (EltariaApp.Instance.CurrentDevice.IsIos)
            {
                XService.Instance.ImageGalleryClient.MediasChosenFromGallery -=
                    ImageGalleryClientOnImagesChosenFromGallery;
            }
        }

        private Task InitializeLogic()
        {
            return LoadNewsfeed(true);
        }

        private void SubscribeMessages()
        {
            EltariaMvxMessenger.Instance.Subscribe<CompanyChangedMessage>(
                ref _refreshSubscriptionToken,
                async message =>
                {
                    await DoRefreshNewsfeed();
                });

            EltariaMvxMessenger.Instance.Subscribe<GlobalPlayerStateUpdatedMessage>(
                ref _globalPlayerStateUpdatedMessage,
                OnGlobalPlayerUpdatedReceived);
        }

        private void UnsubscribeMessages()
        {
            EltariaMvxMessenger.Instance.Unsubscribe<CompanyChangedMessage>(ref _refreshSubscriptionToken);
            EltariaMvxMessenger.Instance.Unsubscribe<GlobalPlayerStateUpdatedMessage>(ref _globalPlayerStateUpdatedMessage);
        }

        private async void ImageGalleryClientOnImagesChosenFromGallery(object sender, MediasChosenFromGalleryEventArgs imageChosenFromGalleryEventArgs)
        {
            // Ignores picks while a creation is already under way, and picks made from the profile
            // or chat room screens.
            if (IsCreatingUgc
                || (imageChosenFromGalleryEventArgs.ViewModelSourceType == typeof(NewUserProfileViewModel)) 
                || (imageChosenFromGalleryEventArgs.ViewModelSourceType == typeof(ChatRoomDetailViewModel)))
            {
                return;
            }

            // IsCreatingUgc is set before the media check, so an event with no media still marks
            // creation as under way.
            IsCreatingUgc = true;

            if (imageChosenFromGalleryEventArgs.MediasInfos.Safe().Any())
            {
                // Step 1 of content writing gets the picked media, this view model's type as the
                // source, the creation context and whether the images were cut.
                await NavigationService.Instance.Navigate<WriteContentStep1ViewModel, WriteContentStep1ViewModel.Navigation>(
                    new WriteContentStep1ViewModel.Navigation(
                        imageChosenFromGalleryEventArgs.MediasInfos.Safe(),
                        typeof(NewsfeedViewModel), 
                        ContentCreationContext, 
                        imageChosenFromGalleryEventArgs.ImagesWereCut));
            }
        }

        private Task DoRefreshNewsfeed()
        {
            // When offline, the refresh completes at once and keeps the current feed; when online,
            // it reloads from the API only.
            return !ResilienceService.Instance.IsConnected
                ? Task.CompletedTask
                : LoadNewsfeed(true);
        }

        public async Task LoadNewsfeed(bool forceRefresh = false)
        {
            try
            {
                // With no company parameters, or with the feed turned off for the company, the
                // screen shows the disabled state and no request is made.
                if (EltariaApp.Instance.CurrentCompanyParameters == null || !EltariaApp.Instance.CurrentCompanyParameters.IsNewsFeedEnabled)
                {
                    IsNewsFeedEnabled = false;
                    return;
                }

                // A forced refresh asks for API data only; otherwise cached data may come first,
                // followed by API data.
                var mode = forceRefresh ? GetRequestReturnMode.ApiOnly : GetRequestReturnMode.CacheThenAPI;

                IsNewsFeedEnabled = true;
                IsBusy = true;
                NewsFeedIsLoaded = false;
                NewsFeedIsEmpty = false;
                IsLoading = true;
                // LastOrDefaultAsync waits for the sequence to finish and keeps only its last
                // value, so with CacheThenAPI the awaited result is the final emission rather than
                // the cached one; an empty sequence gives null.
                var newsFeed = await NewsFeedService.Instance.GetNewsfeed(
                    CancellationToken, null, 20,
                    returnMode: mode).LastOrDefaultAsync();

                NewsFeed = newsFeed?.ToViewModels();
                // IsLoading is cleared here on success, so the finally block only acts when
                // something threw between setting and clearing it.
                IsLoading = false;
                NewsFeedIsLoaded = true;
                NewsFeedIsEmpty = NewsFeed.Safe().Count == 0;
                IsBusy = false;
            }
            catch (Exception ex)
            {
                // Any exception from the service call or the mapping goes to the shared view model
                // handler, and the loading flags are then reset in finally.
                ManageViewModelException(ex);
            }
            finally
            {
                // Prevent infinite loading if exception occurred
                if (IsLoading)
                {
                    IsLoading = false;
                    IsBusy = false;
                }
            }
        }

        private async Task DoShowNewscommand(NewsfeedItemViewModel news)
        {
            if (news == null)
            {
                return;
            }

            // Post and community items share one path that loads the post by its redirect id,
            // kudos items open the kudos detail, and other types do nothing.
            switch (news.Type)
            {
                case NewsFeedItemTypeSdo.NewsFeedPostItem:
                case NewsFeedItemTypeSdo.Community:
                {
                    IsBusy = true;
                    try
                    {
                        // The redirect id is read from the click action metadata and parsed from
                        // its string form into a Guid; any failure in that lookup or parsing lands
                        // in the catch below.
                        var id = news.ClickAction.Metadatas.FirstOrDefault(m =>
                            m.Key == ClickActionMetadataKeys.RedirectId);
                        var post = await PostService.Instance.GetByIdAsync(new Guid(id.Value.ToString()), CancellationToken);

                        // A missing post ends the tap quietly after clearing the busy flag.
                        if (post == null)
                        {
                            IsBusy = false;
                            return;
                        }
                        // Only newsfeed post items are flagged as news posts; community items take
                        // the same path with this flag false.
                        var isNewsPost = news.Type == NewsFeedItemTypeSdo.NewsFeedPostItem;

                        // The callback lets the detail service toggle this screen's IsBusy while
                        // it works.
                        await PostDetailService.Instance.ShowDetail(
                            PostDetailNavigation.Create(
                                postMoblock: post.ToPostMoblockViewModel(null, typeof(NewsfeedViewModel)),
                                bookmarkInfos: new BookmarkViewModel(post),
                                null,
                                null,
                                null,
                                false,
                                isNewsPost,
                                false),
                            isBusy => { IsBusy = isBusy; },
                            false,
                            ct: CancellationToken,
                            false,
                            false);
                    }
                    catch (Exception ex)
                    {
                        ManageViewModelException(ex);
                    }
                    finally
                    {
                        IsBusy = false;
                    }
                }
                break;
                case NewsFeedItemTypeSdo.KudosGiven:

                    // IsBusy stays set until the kudos detail navigation completes.
                    IsBusy = true;
                    var kudosItem = news as NewsFeedKudosItemViewModel;
                    await NavigationService.Instance.Navigate<KudosDetailViewModel, KudosDetailViewModel.Navigation>(
                        new KudosDetailViewModel.Navigation(kudosItem.KudosInfos));
                    IsBusy = false;
                    break;
                default:
                    break;
            }
        }

        private Task DoShowUserDetailCommand(Guid? userId)
        {
            // A null user id is passed to the profile service unchanged.
            return UserProfileService.Instance.ShowUserProfile(userId);
        }

        private Task DoShowMyContents()
        {
            return NavigationService.Instance.Navigate<MyContentsViewModel>();
        }

        private void OnGlobalPlayerUpdatedReceived(GlobalPlayerStateUpdatedMessage message)
        {
            if (message == null) {
                return;
            }

            // Only post items are refreshed with the new player state; other item types are left
            // as they are.
            var newsFeedPosts = NewsFeed?.Where(m => m is NewsFeedPostItemViewModel).Cast<NewsFeedPostItemViewModel>().ToList();

            if (newsFeedPosts.Safe().Any()) {
                foreach (var newsFeedPost in newsFeedPosts) {
                    newsFeedPost.UpdateAudioDatas();
                }
            }
        }

        #endregion
    }
}
