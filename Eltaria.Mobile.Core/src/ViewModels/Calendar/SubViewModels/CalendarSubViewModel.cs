/*
 * Shared base for calendar screens: turns calendar items into day view models and handles taps on
 * entries. CalendarItemsToViewmodels flattens each item's tiles into one CalendarDayViewModel per
 * scheduled share or UGC tile, sorted by date, and copies the current DisplayMode into each sub
 * view model. The two commands fetch the tapped post and route to the post detail, share, edit or
 * my-contents screen depending on whether the entry is a share, its scheduled time and its UGC
 * state.
 */
namespace Eltaria.Mobile.Core.ViewModels.Calendar.SubViewModels
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;
    using Base;
    using Eltaria.Calendar.CalendarItemSdo;
    using DataObject.Content.Tiles.WrappedTiles;
    using DataObject.Post;
    using DataObject.PostScheduled;
    using DataObject.SocialNetwork;
    using DataObject.User.Ugc;
    using global::Eltaria.Mobile.Core.Extensions;
    using MvvmCross.Commands;
    using MvvmCross.ViewModels;
    using Services.Cache;
    using Services.Navigation;
    using Services.Posts;
    using ViewModels.Bookmarks;
    using ViewModels.Edit;
    using ViewModels.Edit.Results;
    using ViewModels.Home.MoblockViewModels;
    using ViewModels.PostDetailViewModels;
    using ViewModels.Ugc.MyContents;
    using ViewModels.Ugc.MyContents.Results;
    using static ViewModels.Calendar.CalendarViewModel;
    using PostDetailService = Services.Posts.PostDetailService;

    public class CalendarSubViewModel : BaseViewModel
    {
        private DisplayModeEnum _displayMode;

        /// <summary>
        /// Each read builds a new command instance, so a binding receives a fresh command every
        /// time it reads the property.
        /// </summary>
        public IMvxAsyncCommand<CalendarItemViewModel> GoToPostShareCommand => new MvxAsyncCommand<CalendarItemViewModel>(DoGoToPostShare);

        public IMvxAsyncCommand<CalendarItemViewModel> GoToPostEditCommand => new MvxAsyncCommand<CalendarItemViewModel>(DoGoToPostEdit);

        public DisplayModeEnum DisplayMode
        {
            get => _displayMode;
            set
            {
                _displayMode = value;
                RaisePropertyChanged(() => DisplayMode);
            }
        }

        /// <summary>
        /// Completes synchronously; items must not be null, because the loop enumerates it
        /// directly.
        /// </summary>
        protected Task<MvxObservableCollection<CalendarDayViewModel>> CalendarItemsToViewmodels(IEnumerable<CalendarItemSdo> items, IMvxAsyncCommand<Guid> cancelCommand)
        {
            var viewModels = new MvxObservableCollection<CalendarDayViewModel>();
            
            foreach (CalendarItemSdo calendarItem in items)
            {
                items = items?.OrderBy(i => i.Date);

                // Each tile becomes its own day entry; tiles that are neither scheduled shares nor
                // UGC tiles are skipped.
                foreach (WrappedContentTileSdo tile in calendarItem.Items)
                {
                    switch (tile)
                    {
                        case CalendarPostSchedulingContentTileSdo schedule:
                            var itemShare = new CalendarItemViewModel(schedule.Tile.PostId, CalendarItemViewModel.EventTypeEnum.Share);
                            // Without social account data the target network falls back to none,
                            // which gives the generic share label.
                            itemShare.ShareVm = new CalendarShareViewModel(schedule.Id, schedule.Tile, schedule.SocialAccountData?.SocialNetworkName ?? SocialNetworkNameSdo.none, schedule.ScheduledFor, schedule.SocialAccountData, schedule.Comment);
                            itemShare.ShareVm.State = schedule.ScheduledState;
                            // DisplayMode is copied at this point; a later mode change reaches
                            // existing entries through
                            // CalendarItemViewModel.RaisePropertyChangedAfterDisplayUpdate.
                            itemShare.ShareVm.DisplayMode = DisplayMode;
                            itemShare.ShareVm.CancelShareCommand = cancelCommand;

                            // Every tile of the same calendar item gets that item's ItemCount, so
                            // with an ItemCount of 3 each of its entries shows "show more".
                            viewModels.Add(new CalendarDayViewModel(schedule.ScheduledFor, itemShare, calendarItem.ItemCount));
                            break;

                        case CalendarUgcContentTileSdo ugc:
                            var itemUgc = new CalendarItemViewModel(ugc.Tile.PostId, CalendarItemViewModel.EventTypeEnum.UGC);
                            // UGC entries are dated by the tile's creation date and get no cancel
                            // command.
                            itemUgc.UGCVm = new CalendarUGCViewModel(ugc.Tile, ugc.State, ugc.Tile.CreationDate);
                            itemUgc.UGCVm.DisplayMode = DisplayMode;
                            viewModels.Add(new CalendarDayViewModel(ugc.Tile.CreationDate, itemUgc, calendarItem.ItemCount));
                            break;
                    }
                }
            }

            // OrderBy is stable, so entries with equal dates keep the order in which their tiles
            // were read.
            viewModels = new MvxObservableCollection<CalendarDayViewModel>(viewModels.OrderBy(s => s.Date));

            return Task.FromResult(viewModels);
        }

        /// <summary>
        /// Fetches the post first in every case. UGC entries, which have no ShareVm, and shares
        /// whose time has passed open the post detail; future shares open the share screen for the
        /// target network.
        /// </summary>
        private async Task DoGoToPostShare(CalendarItemViewModel item)
        {
            var post = await PostService.Instance.GetByIdAsync(item.PostId, CancellationToken);

            if (item.ShareVm == null || item.ShareVm.ScheduledTime < DateTime.Now)
            {
                await PostDetailService.Instance.ShowDetail(PostDetailViewers.PostDetailNavigation.Create(new PostMoblockViewModel(post, null, typeof(PostDetailV2CommentsViewModel)), new BookmarkViewModel(post)), (b) => { }, false, CancellationToken);
                return;
            }

            await post.ShowShareViewModel(item.ShareVm.ShareTargetNetwork, GetType(), CancellationToken, null);
        }

        private async Task DoGoToPostEdit(CalendarItemViewModel item)
        {
            // item.UGCVm is dereferenced here, so this command needs a UGC entry. Archived or
            // refused posts go to the my-contents list without the post being fetched.
            if (item.UGCVm.State is PostSocStateSdo.archived || item.UGCVm.State is PostSocStateSdo.refused)
            {
                await NavigationService.Instance.Navigate<MyContentsViewModel>();
            }
            else
            {
                var post = await PostService.Instance.GetByIdAsync(item.PostId, CancellationToken);

                // Published posts open the detail view; posts in any other state open the editor.
                if (item.UGCVm.State is PostSocStateSdo.published)
                {
                    var archivedResult = await PostDetailService.Instance.ShowDetail(PostDetailViewers.PostDetailNavigation.Create(new PostMoblockViewModel(post, null, typeof(PostDetailV2CommentsViewModel)), new BookmarkViewModel(post)), (b) => { }, false, CancellationToken);

                    // Cache entries matched by the "Calendar" key are cleared only when the detail
                    // view reports that the post was archived.
                    if (archivedResult != null && archivedResult.Action == MyContentPostActionResult.Archived)
                    {
                        await CacheService.Instance.ClearCacheThatContainsKeys(new List<string>
                        {
                            "Calendar"
                        });
                    }
                }
                else
                {
                    await NavigationService.Instance.Navigate<EditDetailViewModel, EditDetailViewModel.PostNavigation, EditPostResult>(EditDetailViewModel.PostNavigation.Create(post, null, false, false));
                }
            }
        }
    }
}
