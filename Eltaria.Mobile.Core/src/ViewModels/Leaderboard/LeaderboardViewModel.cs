/*
 * Loads the company leaderboard through the leaderboard service and splits it for display. The
 * whole response feeds the podium, the top list without its first three entries fills the next
 * board, and the users near the current one fill the personal board. Loading is skipped whenever
 * the company parameters do not enable gaming. IsLeaderboardsLoaded is false during each load and
 * becomes true only after a load finishes without an exception. The navigation parameter only
 * records whether the screen was opened from the tab bar.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using MvvmCross.Commands;
using Eltaria.DataObject.Leaderboards;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Core.Services.Leaderboard;
using Eltaria.Mobile.Core.Services.Users;
using Eltaria.Mobile.Core.ViewModels.Base;

namespace Eltaria.Mobile.Core.ViewModels.Leaderboard
{
    /// <summary>
    /// The company's leaderboard: the first three users on a podium, the next ones of the top list
    /// below it, and the users ranked around the current user. Nothing loads when gaming is off.
    /// </summary>
    public class LeaderboardViewModel : BaseViewModel<LeaderboardViewModel.Nav>
    {
        /// <summary>
        /// Users shown on the podium, taken from the head of the top list.
        /// </summary>
        public const int PodiumSize = 3;

        private CompleteLeaderboardSdo _generalLeaderboard;
        private LeaderboardBoard _nextLeaderboard;
        private LeaderboardBoard _personnalLeaderboard;
        private bool _isLeaderboardsLoaded;

        public bool IsFromTabBar { get; private set; }

        /// <summary>
        /// Read on every access, so it follows the current company parameters; null parameters
        /// count as disabled.
        /// </summary>
        public bool GamingEnabled => EltariaApp.Instance.CurrentCompanyParameters?.IsGamingEnabled == true;

        public CompleteLeaderboardSdo GeneralLeaderboard
        {
            get => _generalLeaderboard;
            set => SetProperty(ref _generalLeaderboard, value);
        }

        public LeaderboardBoard NextLeaderboard
        {
            get => _nextLeaderboard;
            set => SetProperty(ref _nextLeaderboard, value);
        }

        public LeaderboardBoard PersonnalLeaderboard
        {
            get => _personnalLeaderboard;
            set => SetProperty(ref _personnalLeaderboard, value);
        }

        public bool IsLeaderboardsLoaded
        {
            get => _isLeaderboardsLoaded;
            set => SetProperty(ref _isLeaderboardsLoaded, value);
        }

        public IMvxAsyncCommand<Guid> ShowUserDetailCommand => new MvxAsyncCommand<Guid>(id => UserProfileService.Instance.ShowUserProfile(id));

        /// <summary>
        /// Forces the service to fetch again, unlike the first load from Initialize.
        /// </summary>
        public IMvxAsyncCommand RefreshCommand => new MvxAsyncCommand(() => LoadLeaderboards(true));

        protected override void PrepareImpl(Nav parameter)
        {
            // No parameter means the screen was not opened from the tab bar.
            IsFromTabBar = parameter?.IsFromTabBar ?? false;
        }

        public override async Task Initialize()
        {
            await base.Initialize();
            await LoadLeaderboards(false);
        }

        private async Task LoadLeaderboards(bool forceRefresh)
        {
            if (!GamingEnabled)
            {
                return;
            }

            try
            {
                IsLoading = true;
                // Cleared first so the view hides the boards while a refresh runs; after an
                // exception it stays false.
                IsLeaderboardsLoaded = false;

                var leaderboard = await LeaderboardService.Instance.GetLeaderboardAsync(CancellationToken, forceRefresh: forceRefresh);

                GeneralLeaderboard = leaderboard;
                // Skipping the podium leaves the entries from the fourth onward: ten top users
                // give a board of seven, and three or fewer give an empty board.
                NextLeaderboard = leaderboard?.TopUsers == null ? null : new LeaderboardBoard(leaderboard.TopUsers.Skip(PodiumSize).ToList());
                // A missing list gives a null board rather than an empty one.
                PersonnalLeaderboard = leaderboard?.UsersNearCurrentUser == null ? null : new LeaderboardBoard(leaderboard.UsersNearCurrentUser);

                IsLeaderboardsLoaded = true;
            }
            catch (Exception e)
            {
                ManageViewModelException(e);
            }
            finally
            {
                IsLoading = false;
            }
        }

        public class Nav
        {
            public Nav(bool isFromTabBar)
            {
                IsFromTabBar = isFromTabBar;
            }

            public bool IsFromTabBar { get; }
        }
    }
}
