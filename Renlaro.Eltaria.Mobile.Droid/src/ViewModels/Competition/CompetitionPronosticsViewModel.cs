/*
 * Shows a competition's match groups taken from the parent CompetitionLeaderboardViewModel passed
 * at navigation. Prepare must store that parent before Initialize reads it. Initialize copies the
 * description and match groups and decides whether a current-match button shows, based on whether
 * any group falls on today's UTC date. Tapping a match opens its detail only after the match has
 * started. Refresh and the info dialog work as on the other competition tabs, through the parent
 * and Description.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Core.Services.Navigation;
using Eltaria.Mobile.Core.ViewModels;
using Eltaria.Mobile.Core.ViewModels.Competition;
using Eltaria.Mobile.Core.ViewModels.Competition.SubViewModels;
using Eltaria.Mobile.Core.ViewModels.Dialogs;

namespace Renlaro.Eltaria.Mobile.Droid.ViewModels.Competition
{
    public class CompetitionPronosticsViewModel : MvxViewModel<CompetitionPronosticsViewModel.Navigation>, IBusyViewModel
    {
        private ObservableCollection<MatchGroupViewModel> _matches;
        private int _currentDatePosition;
        private bool _isBusy;
        private bool _isCurrentMatchButtonVisible;
        private string _description;

        public Navigation Nav { get; set; }

        public override void Prepare(Navigation parameter)
        {
            Nav = parameter;
        }

        public override Task Initialize()
        {
            Description = Nav.Parent.Description;
            // If the parent has no groups, Matches keeps its previous value, which is null on the
            // first run.
            if (Nav.Parent.MatchGroups != null)
            {
                // The collection is a copy of the parent's list, so later additions to the parent
                // do not appear here.
                Matches = new ObservableCollection<MatchGroupViewModel>(Nav.Parent.MatchGroups);
            }
            
            // Compares the date part of GroupDate with today's UTC date without converting
            // GroupDate. A group stamped late on a local day can therefore fall on a different UTC
            // day and not count.
            IsCurrentMatchButtonVisible = Matches.Safe().Any(m => m.GroupDate.Date == DateTime.UtcNow.Date);
            return Task.CompletedTask;
        }

        public ObservableCollection<MatchGroupViewModel> Matches
        {
            get => _matches;
            set => SetProperty(ref _matches, value);
        }

        public int CurrentDatePosition
        {
            get => _currentDatePosition;
            set => SetProperty(ref _currentDatePosition, value);
        }

        public bool IsBusy
        {
            get => _isBusy;
            set => SetProperty(ref _isBusy, value);
        }
        
        public bool IsCurrentMatchButtonVisible
        {
            get => _isCurrentMatchButtonVisible;
            set => SetProperty(ref _isCurrentMatchButtonVisible, value);
        }

        public string Description
        {
            get => _description;
            set => SetProperty(ref _description, value);
        }
        
        public IMvxAsyncCommand<MatchPrognosisViewModel> ShowDetailCommand
        {
            get => new MvxAsyncCommand<MatchPrognosisViewModel>(DoShowDetail);
        }

        private async Task DoShowDetail(MatchPrognosisViewModel competitionItem)
        {
            // Taps on matches that have not started yet are ignored and produce no navigation.
            if (!competitionItem.MatchHasNotStarted)
            {
                // The match's Post is what the detail page receives as its Match.
                await NavigationService.Instance.Navigate<CompetitionMatchDetailViewModel, CompetitionMatchDetailViewModel.Navigation>(new CompetitionMatchDetailViewModel.Navigation
                {
                    Match = competitionItem.Post
                });
            }
        }

        public IMvxAsyncCommand RefreshCommand 
        {
            get => new MvxAsyncCommand(Refresh);
        }

        /// <summary>
        /// Awaiting keeps this command running until the parent's refresh completes.
        /// </summary>
        private async Task Refresh()
        {
            await Nav.Parent.RefreshCachesCommand.ExecuteAsync();
        }

        public IMvxAsyncCommand ShowInfosCommand 
        {
            get => new MvxAsyncCommand(ShowInfos);
        }

        private async Task ShowInfos()
        {
            await NavigationService.Instance.Navigate<GenericLabelDialogViewModel, GenericLabelDialogViewModel.Navigation>(new GenericLabelDialogViewModel.Navigation(Description));
        }

        /// <summary>
        /// Navigation parameter that carries the parent leaderboard view model, from which
        /// Initialize reads every value.
        /// </summary>
        public class Navigation
        {
            public Navigation(CompetitionLeaderboardViewModel parent)
            {
                Parent = parent;
            }
            
            public CompetitionLeaderboardViewModel Parent { get; set; }
        }
    }
}
