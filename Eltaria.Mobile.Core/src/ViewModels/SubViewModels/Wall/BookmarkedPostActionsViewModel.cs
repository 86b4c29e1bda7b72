/*
 * Holds the actions shown for a bookmarked wall post: opening the share-link flow and sharing
 * natively. The constructor keeps the post and copies its IsShareable flag into
 * ShouldShowShareButton. Opening the share link gathers the post's categories and channels, checks
 * the UGC limit, and navigates to the first share-link step. It fills a draft built from the
 * post's text, image, title, URL and the gathered selections. Both actions log exceptions through
 * AppLogger rather than passing them on.
 */
using MvvmCross.Commands;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;
using Eltaria.DataObject.ChannelCategory;
using Eltaria.DataObject.Channel;
using Eltaria.Mobile.Core.MvvmCrossElements.Navigation;
using Eltaria.Mobile.Core.Services.Categories;
using Eltaria.Mobile.Core.Services.Channels;
using Eltaria.DataObject.Post;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.Services.Navigation;
using Eltaria.Mobile.Core.Services.SocialNetworks;
using Eltaria.Mobile.Core.Services.Ugc;
using Eltaria.Mobile.Core.ViewModels.Ugc;
using Eltaria.Mobile.Core.ViewModels.Ugc.Link;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Eltaria.Mobile.Core.ViewModels.SubViewModels.Wall
{
    public class BookmarkedPostActionsViewModel : MvxNotifyPropertyChanged
    {
        #region contructor
        /// <summary>
        /// post must not be null, because IsShareable is read right away and the post is used by
        /// both commands.
        /// </summary>
        public BookmarkedPostActionsViewModel(EltariaPostSdo post)
        {
            _post = post;
            ShouldShowShareButton = _post.IsShareable;
        }
        #endregion

        #region fields
        private bool _shouldShowShareButton;
        private readonly EltariaPostSdo _post;
        #endregion

        #region commands
        /// <summary>
        /// Each read of these command properties creates a fresh command instance.
        /// </summary>
        public IMvxAsyncCommand GoToShareLinkCommand
        {
            get
            {
                return new MvxAsyncCommand(DoGoToShareLink);
            }
        }
        public IMvxAsyncCommand ShowShareCommand
        {
            get
            {
                return new MvxAsyncCommand(DoShowShare);
            }
        }
        #endregion

        #region properties
        public bool ShouldShowShareButton
        {
            get { return _shouldShowShareButton; }
            set { SetProperty(ref _shouldShowShareButton, value); }
        }
        #endregion

        #region private methods
        private async Task DoGoToShareLink()
        {
            // Posts with a state other than bookmark stop here. A post with no state at all goes
            // on.
            if (_post.State.HasValue && _post.State.Value != PostSocStateSdo.bookmark)
            {
                return;
            }

            var selectedCategories = new List<CategoryLightSdo>();
            var selectedChannels = new List<ChannelSdo>();

            // Category ids that CategoryService cannot resolve are skipped, so the draft holds
            // only known categories. Safe() is applied to the list before enumerating it.
            foreach (var category in _post.CategoryList.Safe())
            {
                var cat = CategoryService.Instance.Get(category.Id);
                if (cat != null)
                {
                    selectedCategories.Add(cat);
                }
            }

            // Channels are fetched one at a time, awaiting each call, and ones that come back null
            // are left out.
            foreach (var channelId in _post.ChannelIds.Safe())
            {
                var channel = await ChannelsService.Instance.GetById(channelId);
                if (channel != null)
                {
                    selectedChannels.Add(channel);
                }
            }

            try
            {
                // The result of the limit check is not used here. Any exception it throws skips
                // the navigation and is logged below.
                await UgcService.Instance.IsUgcLimitReachedAsync(CancellationToken.None);

                // The draft carries the original post, along with copies of its display fields and
                // the resolved categories and channels. The first navigation argument is an empty
                // string.
                await NavigationService.Instance.Navigate<ShareLinkStep1ViewModel, ShareLinkStep1ViewModel.Navigation>(new ShareLinkStep1ViewModel.Navigation(string.Empty, typeof(BookmarkedPostActionsViewModel), new UgcDraftModel
                {
                    Content = _post.WallText(),
                    ImageUrl = _post.GetImageUrl(DataObject.Media.MediaSize.Small),
                    Title = _post.WallTitle(),
                    Url = _post.PostUrl,
                    IsShareAllowed = _post.IsShareable,
                    SelectedCategories = selectedCategories,
                    SelectedChannels = selectedChannels,
                    Post = _post
                }));
            }
            catch(Exception ex)
            {
                AppLogger.Instance.TrackException(ex);
            }
        }

        /// <summary>
        /// The catch covers exceptions thrown while Share is being called. A task that Share
        /// returns and that faults later reaches the caller as it is.
        /// </summary>
        private Task DoShowShare()
        {
            try
            {
                return NativeShareService.Instance.Share(_post);
            }
            catch (Exception ex)
            {
                AppLogger.Instance.TrackException(ex);
                return Task.CompletedTask;
            }
        }
        #endregion
    }
}
