/*
 * Drives a forest screen that shows either the shared planters list or the user's own trees, both
 * taken from one forest snapshot, with a header, a chart and a paged list. Initialize fetches the
 * snapshot into _forest and picks the starting mode from the navigation parameter. It then builds
 * the header, chart and first page of the list, and sets the paging and visibility flags. The
 * switch command rebuilds those three parts from the same snapshot for the other mode, and the
 * load-next commands append further pages of ten from the forest service to ForestItemsDatas.
 * IsMyTreesDatas is the shared mode flag that every loader checks before it fetches.
 */
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.Forest;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResults.Theme;
using Eltaria.DataObject.Forest;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Common.Attributes;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.Helpers;
using Eltaria.Mobile.Common.Interfaces.Services.Analytics;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.Extensions;
using Eltaria.Mobile.Core.Services.Forest;
using Eltaria.Mobile.Core.Services.Resilience;
using Eltaria.Mobile.Core.Theming;
using Eltaria.Mobile.Core.ViewModels.Base;
using Eltaria.Mobile.Core.ViewModels.SubViewModels.Resilience;
using Eltaria.Mobile.EmbeddedResources;
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Eltaria.Mobile.Core.Services.Users;

namespace Eltaria.Mobile.Core.ViewModels.Forest
{
    /// <summary>
    /// The generic parameter is the nested Navigation type, which MvvmCross hands to PrepareImpl
    /// before Initialize runs.
    /// </summary>
    public class MyTreesViewModel : BaseViewModel<MyTreesViewModel.Navigation>
    {
        public class Navigation
        {
            /// <summary>
            /// Carries only the choice of starting mode: true opens on the user's own trees, false
            /// on the planters.
            /// </summary>
            public Navigation(bool shouldShowMyTreesOnStart)
            {
                ShouldShowMyTreesOnStart = shouldShowMyTreesOnStart;
            }

            public bool ShouldShowMyTreesOnStart { get; set; }
        }

        /// <summary>
        /// Each list's page counter starts at 1 because its first page comes inside the forest
        /// snapshot, so the first extra fetch asks for page 2.
        /// </summary>
        int _currentTreesPage = 1;
        int _currentPlantersPage = 1;

        bool _shouldShowEmptyView;

        bool _shouldShowForestView;
        ForestChartViewModel _chartViewModel;
        bool _isMyTreesDatas;
        bool _initDone;
        MyTreesHeaderViewModel _header;
        MvxObservableCollection<ForestItemBaseViewModel> _forestItemsDatas;
        bool _hasAnUnclaimedTree;
        bool _hasMorePlanters;
        bool _hasMoreTrees;
        /// <summary>
        /// HasMoreDatas is the flag for the list on screen, while HasMorePlanters and HasMoreTrees
        /// track each list on its own.
        /// </summary>
        bool _hasMoreDatas;
        bool _isLoadingNext;
        bool _shouldDisplayMyTreesButton;

        /// <summary>
        /// Snapshot loaded by InitializeLogic; switching modes reads it again instead of fetching,
        /// so both lists restart from its first page.
        /// </summary>
        ForestSdo _forest;

        /// <summary>
        /// Stays null when no parameter was passed, which InitializeLogic treats as the planters
        /// mode.
        /// </summary>
        Navigation _nav { get; set; }

        protected override void PrepareImpl(Navigation parameter)
        {
            this._nav = parameter;
        }

        public override Task Initialize()
        {
            return InitializeLogic();
        }

        /// <summary>
        /// Exceptions are logged and swallowed, and the finally block clears IsLoading on every
        /// path, so a failed load leaves the screen idle rather than loading.
        /// </summary>
        async Task InitializeLogic()
        {
            try
            {
                IsLoading = true;

                await RaisePropertyChanged(() => this.IsLoading);

                // Both view flags are cleared first, so neither the list nor the empty state shows
                // while the snapshot loads.
                InitDone = false;
                ShouldShowEmptyView = false;
                ShouldShowForestView = false;

                _forest = await ForestService.Instance.GetForestAsync(CancellationToken, false);

                // With no snapshot, InitDone is set but both view flags stay false and no header,
                // chart or list is built; the finally block still ends loading.
                if (_forest == null)
                {
                    InitDone = true;

                    return;
                }

                // when navigation throug the 'My trees' component
                if (_nav != null && _nav.ShouldShowMyTreesOnStart)
                {
                    InitWithMyForestInfos();
                }
                else
                {
                    InitWithOurForestInfos();
                }

                HasAnUnclaimedTree = _forest.HasAnUnclaimedTree;

                // Ten matches the page size passed to the list calls, so a shorter first page
                // means there is nothing more: 7 planters gives false, while exactly 10 gives true
                // and allows a request for page 2.
                if (_forest.Planters.Safe().Count < 10)
                {
                    HasMorePlanters = false;
                }
                else
                {
                    HasMorePlanters = true;
                }

                if (_forest.MyTrees.Safe().Count < 10)
                {
                    HasMoreTrees = false;
                }
                else
                {
                    HasMoreTrees = true;
                }

                // Starts true here; a loader clears it when a fetched page comes back empty.
                HasMoreDatas = true;
                // The button leading to the user's own trees shows only when the snapshot holds at
                // least one of them.
                ShouldDisplayMyTreesButton = _forest.MyTrees.Safe().Any();

                InitDone = true;

                // The empty state is chosen only when both lists are empty, whichever mode is on
                // screen; one tree or one planter is enough for the forest view.
                if (!_forest.Planters.Safe().Any() && !_forest.MyTrees.Safe().Any())
                {
                    ShouldShowEmptyView = true;
                    ShouldShowForestView = false;
                }
                else
                {
                    ShouldShowEmptyView = false;
                    ShouldShowForestView = true;
                }
            }
            catch (Exception ex)
            {
                AppLogger.Instance.TrackException(ex, null);
            }
            finally
            {
                IsLoading = false;

                await RaisePropertyChanged(() => this.IsLoading);
            }
        }

        /// <summary>
        /// Planters mode: header, chart and list come from the shared stats, timeline and planter
        /// list, and the third header argument is true here but false in the own-trees mode.
        /// </summary>
        void InitWithOurForestInfos()
        {
            IsMyTreesDatas = false;

            Header = new MyTreesHeaderViewModel(_forest.OurStats, _forest.Urls.OurForestUrl, true);

            ChartViewModel = new ForestChartViewModel(_forest.OurTimeline);

            // Replaces the whole collection, dropping any pages appended earlier.
            ForestItemsDatas = new MvxObservableCollection<ForestItemBaseViewModel>(_forest.Planters.Safe().ToViewModels());
        }

        void InitWithMyForestInfos()
        {
            IsMyTreesDatas = true;

            Header = new MyTreesHeaderViewModel(_forest.MyStats, _forest.Urls.MyForestUrl, false);

            ChartViewModel = new ForestChartViewModel(_forest.MyTimeline);

            ForestItemsDatas = new MvxObservableCollection<ForestItemBaseViewModel>(_forest.MyTrees.Safe().ToViewModels());
        }

        /// <summary>
        /// Toggles the mode. The counter of the list about to be shown is reset to 1 because that
        /// list is rebuilt from the snapshot's first page; the other counter is left as it is and
        /// gets reset when its list is shown again.
        /// </summary>
        void DoChangeDisplayedDatas()
        {
            if (IsMyTreesDatas)
            {
                _currentPlantersPage = 1;
                InitWithOurForestInfos();
            }
            else
            {
                _currentTreesPage = 1;
                InitWithMyForestInfos();
            }

            // Same ten-item test as in InitializeLogic, reapplied from the snapshot because
            // earlier paging may have cleared these flags.
            if (_forest.Planters.Safe().Count < 10)
            {
                HasMorePlanters = false;
            }
            else
            {
                HasMorePlanters = true;
            }

            if (_forest.MyTrees.Safe().Count < 10)
            {
                HasMoreTrees = false;
            }
            else
            {
                HasMoreTrees = true;
            }

            // The combined flag is recomputed from both lists here, so it is true if either list
            // had a full first page.
            HasMoreDatas = HasMoreTrees || HasMorePlanters;
        }

        /// <summary>
        /// Routes to the loader for the current mode; when offline it does nothing and returns a
        /// completed task.
        /// </summary>
        Task DoLoadNextDatas()
        {
            if (ResilienceService.Instance.IsConnected == false)
            {
                return Task.CompletedTask;
            }

            if (IsMyTreesDatas)
            {
                return DoLoadNextTrees();
            }

            return DoLoadNextPlanters();
        }

        /// <summary>
        /// Also exposed as its own command, so it repeats the connection check and returns early
        /// unless the own-trees mode is active and more trees are expected.
        /// </summary>
        async Task DoLoadNextTrees()
        {
            if (ResilienceService.Instance.IsConnected == false)
            {
                return;
            }

            try
            {
                if (IsMyTreesDatas == false)
                {
                    return;
                }

                if (HasMoreTrees == false)
                {
                    return;
                }

                // The counter is advanced before the request so that the next page is asked for;
                // with 10 per page, page 2 covers items 11 to 20.
                _currentTreesPage++;

                IsLoadingNext = true;

                var newTrees = await ForestService.Instance.ListMyTreesAsync(CancellationToken, 10, _currentTreesPage, false);

                // IsLoadingNext goes false only after the await returns, so in the catch block it
                // is still true exactly when the request itself failed.
                IsLoadingNext = false;

                if (newTrees.Safe().Any())
                {
                    ForestItemsDatas.AddRange(newTrees.ToViewModels());

                    await RaisePropertyChanged(() => this.ForestItemsDatas);
                }
                else
                {
                    // An empty page ends paging for this list and for the screen.
                    HasMoreTrees = false;

                    HasMoreDatas = false;
                }
            }
            catch (Exception exception)
            {
                // The counter step is undone only for a failed request, so the next attempt asks
                // for the same page again; an error after a successful fetch keeps the advanced
                // counter.
                if (IsLoadingNext)
                {
                    IsLoadingNext = false;
                    _currentTreesPage--;
                }

                // The exception is passed to the base view model's handler and not rethrown.
                ManageViewModelException(exception);
            }
        }

        /// <summary>
        /// Mirror of DoLoadNextTrees for the planters mode, using the planter counter and
        /// HasMorePlanters.
        /// </summary>
        async Task DoLoadNextPlanters()
        {
            if (ResilienceService.Instance.IsConnected == false)
            {
                return;
            }

            try
            {
                if (IsMyTreesDatas == true)
                {
                    return;
                }

                if (HasMorePlanters == false)
                {
                    return;
                }

                _currentPlantersPage++;

                IsLoadingNext = true;

                var newPlanters = await ForestService.Instance.ListPlantersAsync(CancellationToken, 10, _currentPlantersPage, false);

                IsLoadingNext = false;

                if (newPlanters.Safe().Any())
                {
                    ForestItemsDatas.AddRange(newPlanters.ToViewModels());

                    await RaisePropertyChanged(() => this.ForestItemsDatas);
                }
                else
                {
                    HasMorePlanters = false;

                    HasMoreDatas = false;
                }
            }
            catch (Exception exception)
            {
                if (IsLoadingNext)
                {
                    IsLoadingNext = false;
                    _currentPlantersPage--;
                }

                ManageViewModelException(exception);
            }
        }

        /// <summary>
        /// Hides the bottom navigation each time the view appears.
        /// </summary>
        public override void ViewAppeared()
        {
            this.IsBottomNavigationVisible(false);
        }

        /// <summary>
        /// Each read of these command properties builds a new command instance.
        /// </summary>
        public IMvxCommand ChangeDisplayedDatasCommand => new MvxCommand(DoChangeDisplayedDatas);

        public IMvxAsyncCommand LoadNextDatasCommand => new MvxAsyncCommand(DoLoadNextDatas);

        public IMvxAsyncCommand LoadNextTreesCommand => new MvxAsyncCommand(DoLoadNextTrees);

        public IMvxAsyncCommand LoadNextPlantersCommand => new MvxAsyncCommand(DoLoadNextPlanters);

        /// <summary>
        /// Counts the items currently listed, including appended pages.
        /// </summary>
        public int ForestItemsDatasCount => ForestItemsDatas.Count;

        public string ListLabel
        {
            get
            {
                // The own-trees mode shows a fixed label; the planters mode puts the planter count
                // from the shared stats into its format string.
                return IsMyTreesDatas ? ForestStrings.TxtMyTreesListLabel : string.Format(ForestStrings.TxtPlantersListLabel, _forest.OurStats.PlanterCount);
            }
        }

        public bool ShouldShowUnclaimedTreeLabel
        {
            get
            {
                // Shown only in the own-trees mode and only when the snapshot reports an unclaimed
                // tree.
                return IsMyTreesDatas && HasAnUnclaimedTree;
            }
        }

        public bool ShouldShowEmptyView
        {
            get
            {
                return _shouldShowEmptyView;
            }
            set
            {
                SetProperty(ref _shouldShowEmptyView, value);
            }
        }

        public bool ShouldShowForestView
        {
            get
            {
                return _shouldShowForestView;
            }
            set
            {
                SetProperty(ref _shouldShowForestView, value);
            }
        }

        public ForestChartViewModel ChartViewModel
        {
            get
            {
                return _chartViewModel;
            }
            set
            {
                SetProperty(ref _chartViewModel, value);
            }
        }

        public bool IsMyTreesDatas
        {
            get
            {
                return _isMyTreesDatas;
            }
            set
            {
                // ListLabel and ShouldShowUnclaimedTreeLabel are computed from this flag, so their
                // change notifications are raised here after the value is stored.
                SetProperty(ref _isMyTreesDatas, value);

                RaisePropertyChanged(() => this.ListLabel);

                RaisePropertyChanged(() => this.ShouldShowUnclaimedTreeLabel);
            }
        }

        public bool InitDone
        {
            get
            {
                return _initDone;
            }
            set
            {
                SetProperty(ref _initDone, value);
            }
        }

        public MyTreesHeaderViewModel Header
        {
            get
            {
                return _header;
            }
            set
            {
                SetProperty(ref _header, value);
            }
        }

        public MvxObservableCollection<ForestItemBaseViewModel> ForestItemsDatas
        {
            get
            {
                return _forestItemsDatas;
            }
            set
            {
                SetProperty(ref _forestItemsDatas, value);
            }
        }

        public bool HasAnUnclaimedTree
        {
            get
            {
                return _hasAnUnclaimedTree;
            }
            set
            {
                SetProperty(ref _hasAnUnclaimedTree, value);
            }
        }

        public bool HasMorePlanters
        {
            get
            {
                return _hasMorePlanters;
            }
            set
            {
                SetProperty(ref _hasMorePlanters, value);
            }
        }

        public bool HasMoreTrees
        {
            get
            {
                return _hasMoreTrees;
            }
            set
            {
                SetProperty(ref _hasMoreTrees, value);
            }
        }

        public bool HasMoreDatas
        {
            get
            {
                return _hasMoreDatas;
            }
            set
            {
                SetProperty(ref _hasMoreDatas, value);
            }
        }

        public bool IsLoadingNext
        {
            get
            {
                return _isLoadingNext;
            }
            set
            {
                SetProperty(ref _isLoadingNext, value);
            }
        }

        public bool ShouldDisplayMyTreesButton
        {
            get
            {
                return _shouldDisplayMyTreesButton;
            }
            set
            {
                SetProperty(ref _shouldDisplayMyTreesButton, value);
            }
        }
    }
}
