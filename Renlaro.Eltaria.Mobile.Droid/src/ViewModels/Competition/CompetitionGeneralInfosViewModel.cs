/*
 * Presents a competition's general leaderboard tab using data already held by the parent
 * CompetitionLeaderboardViewModel passed in navigation. Prepare stores that parameter, and
 * Initialize then copies the description, current user, top users and total count into bindable
 * properties, so Prepare must run first. The refresh command calls the parent's cache refresh
 * command and does not reassign anything here. Other commands open a user profile, when the
 * company settings allow it, or a dialog showing the description.
 */
using System;
using System.Threading.Tasks;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Core.Services.Navigation;
using Eltaria.Mobile.Core.ViewModels;
using Eltaria.Mobile.Core.ViewModels.Competition;
using Eltaria.Mobile.Core.ViewModels.NewUserProfile;
using Eltaria.Mobile.EmbeddedResources;
using Eltaria.Mobile.Core.ViewModels.NewUserProfile.View;
using Eltaria.Mobile.Core.ViewModels.Dialogs;

namespace Renlaro.Eltaria.Mobile.Droid.ViewModels.Competition
{
    public class CompetitionGeneralInfosViewModel : MvxViewModel<CompetitionGeneralInfosViewModel.Navigation>, IBusyViewModel
    {
        private int _totalUsers;
        private bool _isLeaderboardEmpty;
        private CompetitionLeaderboardUserViewModel _currentUser;
        private MvxObservableCollection<CompetitionLeaderboardUserViewModel> _topUserList;
        private string _description;
        private string _matchesLabel;
        private string _winLabel;
        private string _lostLabel;
        private string _bonusLabel;
        private bool _isBusy;

        public Navigation Nav { get; set; }

        /// <summary>
        /// Nav is read in Initialize and by the refresh command, so a null parameter fails there,
        /// not here.
        /// </summary>
        public override void Prepare(Navigation parameter)
        {
            Nav = parameter;
        }

        public override Task Initialize()
        {
            Description = Nav.Parent.Description;
            // Only the first character of each localized label is kept as a short column heading.
            // The strings must be non-empty, because Substring(0, 1) throws on an empty string.
            MatchesLabel = CompetitionStrings.TxtParticipantsMatchesLabel.Substring(0, 1);
            LostLabel = CompetitionStrings.TxtParticipantsLostLabel.Substring(0, 1);
            WinLabel = CompetitionStrings.TxtParticipantsWinLabel.Substring(0, 1);
            BonusLabel = CompetitionStrings.TxtParticipantsBonusLabel.Substring(0, 1);
            CurrentUser = Nav.Parent.CurrentUser.ToViewModel(0, 0, 0);
            // A new collection is built from the parent's list, so later changes to the parent's
            // list do not appear here until Initialize runs again.
            TopUserList = new MvxObservableCollection<CompetitionLeaderboardUserViewModel>(Nav.Parent.TopUserList.ToViewModels());
            TotalUsers = Nav.Parent.TotalUsers;
            // Emptiness is taken from TotalUsers rather than from TopUserList, so a total of 0
            // marks the board empty whatever the list holds.
            IsLeaderboardEmpty = TotalUsers == 0;
            return Task.CompletedTask;
        }

        public int TotalUsers
        {
            get => _totalUsers;
            set => SetProperty(ref _totalUsers, value);
        }

        public bool IsLeaderboardEmpty
        {
            get => _isLeaderboardEmpty;
            set => SetProperty(ref _isLeaderboardEmpty, value);
        }

        public CompetitionLeaderboardUserViewModel CurrentUser
        {
            get => _currentUser;
            set => SetProperty(ref _currentUser, value);
        }

        public MvxObservableCollection<CompetitionLeaderboardUserViewModel> TopUserList
        {
            get => _topUserList;
            set => SetProperty(ref _topUserList, value);
        }

        public string Description
        {
            get => _description;
            set => SetProperty(ref _description, value);
        }

        public string MatchesLabel
        {
            get => _matchesLabel;
            set => SetProperty(ref _matchesLabel, value);
        }

        public string WinLabel
        {
            get => _winLabel;
            set => SetProperty(ref _winLabel, value);
        }

        public string LostLabel
        {
            get => _lostLabel;
            set => SetProperty(ref _lostLabel, value);
        }

        public string BonusLabel
        {
            get => _bonusLabel;
            set => SetProperty(ref _bonusLabel, value);
        }

        public bool IsBusy
        {
            get => _isBusy;
            set => SetProperty(ref _isBusy, value);
        }

        /// <summary>
        /// Each read of this property creates a new command object, so two reads return different
        /// instances.
        /// </summary>
        public IMvxAsyncCommand<CompetitionLeaderboardUserViewModel> ShowUserDetailCommand
        {
            get => new MvxAsyncCommand<CompetitionLeaderboardUserViewModel>(DoShowUserDetailCommand);
        }
        
        private async Task DoShowUserDetailCommand(CompetitionLeaderboardUserViewModel user)
        {
            // When the company settings disable user detail pages, a tap does nothing.
            if (!EltariaApp.Instance.CurrentCompanyParameters.IsUserDetailPageEnabled)
            {
                return;
            }

            // user is dereferenced without a check, so a null argument throws here.
            await NavigationService.Instance.Navigate<NewUserProfileViewModel, NewUserProfileViewModel.Navigation>(new NewUserProfileViewModel.Navigation
            {
                UserId = user.Id
            });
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

        /// <summary>
        /// Reuses the Description copied in Initialize as the dialog text.
        /// </summary>
        private async Task ShowInfos()
        {
            await NavigationService.Instance.Navigate<GenericLabelDialogViewModel, GenericLabelDialogViewModel.Navigation>(new GenericLabelDialogViewModel.Navigation(Description));
        }

        /// <summary>
        /// Navigation parameter whose only content is the parent leaderboard view model, the single
        /// data source for this screen.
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
