/*
 * Shows a competition's leaderboard and its matches grouped by day, and opens the competition's
 * chat room. Initialize sets one-letter column labels, subscribes to match-update and
 * competition-refresh messages, and then loads data. The competition detail is loaded first; the
 * leaderboard and match list then load in parallel with the detail's competition id. IsBusy keeps
 * loads from overlapping, and match-update messages patch a single match inside the loaded groups.
 * On destroy the subscriptions are dropped and the SignalR competition room is left, using the
 * ChannelId taken from the detail.
 */
using MvvmCross.Base;
using MvvmCross.Commands;
using MvvmCross.Navigation;
using MvvmCross.Plugin.Messenger;
using MvvmCross.ViewModels;
using Akavache;
using Eltaria.DataObject.Chat;
using Eltaria.DataObject.Competition;
using Eltaria.DataObject.Push;
using Eltaria.Mobile.Client.Helpers;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Core.Messenging;
using Eltaria.Mobile.Core.Messenging.Competition;
using Eltaria.Mobile.Core.Messenging.WorldCup;
using Eltaria.Mobile.Core.ViewModels.Base;
using Eltaria.Mobile.Core.ViewModels.Chat;
using Eltaria.Mobile.Core.ViewModels.Competition.SubViewModels;
using Eltaria.Mobile.Core.ViewModels.Friend.SubViewModels;
using Eltaria.Mobile.Core.Services.Competitions;
using Eltaria.Mobile.Core.Services.Friends;
using Eltaria.Mobile.Core.Services.Navigation;
using Eltaria.Mobile.Core.Services.Resilience;
using Eltaria.Mobile.Core.Services.SignalR;
using Eltaria.Mobile.Core.Services.Users;
using Eltaria.Mobile.Core.Services.Validation;
using Eltaria.Mobile.EmbeddedResources;
using Eltaria.Mobile.Client.Managers.Chat;
using Eltaria.Mobile.Utils.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Linq;
using System.Reactive.Threading.Tasks;
using System.Threading.Tasks;

namespace Eltaria.Mobile.Core.ViewModels.Competition
{
    /// <summary>
    /// Gets its Navigation parameter through PrepareImpl before Initialize runs.
    /// </summary>
    public class CompetitionLeaderboardViewModel : BaseViewModel<CompetitionLeaderboardViewModel.Navigation>
    {
        // Attributes

        private Guid _competitionChannelId;
        /// <summary>
        /// Built by LoadMatches and then changed in place by UpdateMatchDatasMessageReceived, which
        /// is why that handler raises the change event by hand.
        /// </summary>
        private List<MatchGroupViewModel> _matchGroups;

        private int _totalUsers;
        private bool _isLeaderboardEmpty;
        private bool _hasChat;
        private Guid _channelId;
        private string _competitionName;
        private ChatMessagesViewModel _chatViewModel;

        private CompetitionLeaderboardUserSdo _currentUser;
        private List<CompetitionLeaderboardUserSdo> _topUserList;

        private string _description;

        private string _matchesLabel;
        private string _winLabel;
        private string _lostLabel;

        private bool _isLoaded;

        private string _bonusLabel;

        /// <summary>
        /// Tokens are kept so DoViewDestroy can unsubscribe; they are passed by ref so the
        /// messenger helper can set and clear them.
        /// </summary>
        MvxSubscriptionToken _refreshCompetitionToken;
        MvxSubscriptionToken _updateMatchDatasToken;

        public override Task Initialize()
		{
			return InitializeLogic();
		}

        /// <summary>
        /// Runs the base teardown first and then unsubscribes and leaves the room; being async
        /// void, the framework does not wait for the room leave to finish.
        /// </summary>
        public override async void ViewDestroy(bool viewFinishing = true)
        {
            base.ViewDestroy(viewFinishing);

            await DoViewDestroy();
		}

		public override void ViewAppeared()
		{
			// Hides the bottom navigation bar whenever this screen comes to the front.
			this.IsBottomNavigationVisible(false);

			base.ViewAppeared();
		}

        public override void ViewDisappeared()
        {
            DoViewDisappeared();

            base.ViewDisappeared();
        }

        // Commands

        public IMvxAsyncCommand RefreshCachesCommand { get { return new MvxAsyncCommand(DoRefreshCachesCommand); } }

        /// <summary>
        /// Each command getter builds a new command instance on every read; the user argument may
        /// be null, which DoShowUserDetailCommand passes on as a null id.
        /// </summary>
        public IMvxAsyncCommand<CompetitionLeaderboardUserSdo> ShowUserDetailCommand { get { return new MvxAsyncCommand<CompetitionLeaderboardUserSdo>(DoShowUserDetailCommand); } }

        public IMvxAsyncCommand LeaveRoomCommand { get { return new MvxAsyncCommand(DoLeaveRoom); } }

        public IMvxAsyncCommand JoinRoomCommand { get { return new MvxAsyncCommand(DoJoinRoom); } }

        public IMvxAsyncCommand ShowFanZoneCommand { get { return new MvxAsyncCommand(DoShowFanZoneCommand); } }

        // Public EncapsulatedAttributes

        public Guid CompetitionChannelId
        {
            get { return _competitionChannelId; }
            set { SetProperty(ref _competitionChannelId, value); }
        }

        public List<MatchGroupViewModel> MatchGroups
        {
            get { return _matchGroups; }
            set { SetProperty(ref _matchGroups, value); }
        }

        public int TotalUsers
        {
            get { return _totalUsers; }
            set { SetProperty(ref _totalUsers, value); }
        }

        public bool IsLeaderboardEmpty
        {
            get { return _isLeaderboardEmpty; }
            set { SetProperty(ref _isLeaderboardEmpty, value); }
        }

        public bool HasChat
        {
            get { return _hasChat; }
            set { SetProperty(ref _hasChat, value); }
        }

        public Guid ChannelId
        {
            get { return _channelId; }
            set { SetProperty(ref _channelId, value); }
        }

        public string CompetitionName
        {
            get { return _competitionName; }
            set { SetProperty(ref _competitionName, value); }
        }

        public ChatMessagesViewModel ChatViewModel
        {
            get { return _chatViewModel; }
            set { SetProperty(ref _chatViewModel, value); }
        }

        public CompetitionLeaderboardUserSdo CurrentUser
        {
            get { return _currentUser; }
            set { SetProperty(ref _currentUser, value); }
        }

        public List<CompetitionLeaderboardUserSdo> TopUserList
        {
            get { return _topUserList; }
            set { SetProperty(ref _topUserList, value); }
        }

        public string Description
        {
            get { return _description; }
            set { SetProperty(ref _description, value); }
        }

        public string MatchesLabel
        {
            get { return _matchesLabel; }
            set { SetProperty(ref _matchesLabel, value); }
        }

        public string WinLabel
        {
            get { return _winLabel; }
            set { SetProperty(ref _winLabel, value); }
        }

        public string LostLabel
        {
            get { return _lostLabel; }
            set { SetProperty(ref _lostLabel, value); }
        }

        public bool IsLoaded
        {
            get { return _isLoaded; }
            // The setter ignores the assigned value: any assignment stores true and raises the
            // change, so the flag never goes back to false.
            set { _isLoaded = true; RaisePropertyChanged(() => IsLoaded); }
        }

        public string BonusLabel
        {
            get { return _bonusLabel; }
            set { SetProperty(ref _bonusLabel, value); }
        }

        #region Parameter

        public CompetitionLeaderboardViewModel()
        {
        }

        public class Navigation
        {
            public Navigation(bool showFanzoneOnInit = false, Guid? matchId = default)
            {
                ShowFanzoneOnInit = showFanzoneOnInit;
                // A missing match id becomes Guid.Empty, so new Navigation() gives false and
                // Guid.Empty.
                MatchId = matchId ?? Guid.Empty;
            }

            public bool ShowFanzoneOnInit { get; set; }
            public Guid MatchId { get; set; }
        }

        public Navigation Nav { get; set; }

        protected override void PrepareImpl(Navigation parameter)
        {
            Nav = parameter;
        }

        #endregion

        #region Private

        private async Task InitializeLogic()
        {
			try
			{
                // Keeps only the first character of each localized label as a compact column
                // header, for example "Wins" becomes "W".
                MatchesLabel = CompetitionStrings.TxtParticipantsMatchesLabel.Substring(0, 1);
                LostLabel = CompetitionStrings.TxtParticipantsLostLabel.Substring(0, 1);
                WinLabel = CompetitionStrings.TxtParticipantsWinLabel.Substring(0, 1);
                BonusLabel = CompetitionStrings.TxtParticipantsBonusLabel.Substring(0, 1);

                // Subscribing before LoadData means updates published during the first load are
                // still received; match updates run on the publishing thread, refreshes on the
                // main thread.
                EltariaMvxMessenger.Instance.Subscribe<MatchUpdatedMessage>(ref _updateMatchDatasToken, UpdateMatchDatasMessageReceived);
                EltariaMvxMessenger.Instance.SubscribeOnMainThread<RefreshCompetitionMessage>(ref _refreshCompetitionToken, RefreshCompetitionMessageReceived);

                await LoadData();
			}
			catch (Exception ex)
			{
                // Clearing IsBusy here lets a later refresh load again after a failure.
                IsBusy = false;
                ManageViewModelException(ex);
            }
        }

        private Task DoViewDestroy()
        {
            EltariaMvxMessenger.Instance.Unsubscribe<RefreshCompetitionMessage>(ref _refreshCompetitionToken);
            EltariaMvxMessenger.Instance.Unsubscribe<MatchUpdatedMessage>(ref _updateMatchDatasToken);

            // Uses ChannelId from the competition detail; if the detail never loaded it is still
            // Guid.Empty.
            return SignalRService.Instance.LeaveRoom(PushGroupKeySdo.CompetitionRoom, ChannelId, RoomEncryptionTypeSdo.ClearText);
        }

        private void DoViewDisappeared()
        {
            // Only on iOS is the disappearance passed on to the embedded chat view model.
            if (EltariaApp.Instance.CurrentDevice.IsIos)
            {
                ChatViewModel?.ViewDisappeared();
            }
        }

        private async void RefreshCompetitionMessageReceived(RefreshCompetitionMessage message)
        {
            // Forces a reload from the server; LoadData catches its own exceptions, so nothing
            // escapes this async void handler.
            await LoadData(true);
        }

        private async Task LoadData(bool forceRefresh = false)
        {
            try
            {
                // A call made while a load is running returns without loading, so for example a
                // refresh message that arrives during the initial load is dropped.
                if (!IsBusy)
                {
                    IsBusy = true;

                    var tasks = new List<Task>();

                    // Awaiting the Rx FirstOrDefaultAsync gives the first value the service emits,
                    // or null if the sequence completes empty.
                    var detail = await CompetitionService.Instance.GetDetailAsync(CancellationToken, forceRefresh).FirstOrDefaultAsync();
                    // Without a competition nothing is updated, but the busy flag is still cleared
                    // and IsLoaded is set.
                    if (detail?.Competition != null)
                    {
                        HasChat = detail.Competition.HasChat;
                        CompetitionName = detail.Competition.Name;
                        ChannelId = detail.Competition.ChannelId;
                        Description = detail.Competition.Description;

                        // Both loaders catch and report their own exceptions, so one failing does
                        // not make WhenAll throw or stop the other from filling its properties.
                        tasks.Add(LoadLeaderboard(detail.Competition.CompetitionId, forceRefresh));
                        tasks.Add(LoadMatches(detail.Competition.CompetitionId, forceRefresh));

                        await Task.WhenAll(tasks);
                    }

                    IsBusy = false;
                    IsLoaded = true;
                }
            }
            catch (Exception ex)
            {
                IsBusy = false;
                ManageViewModelException(ex);
            }
        }

        private async Task LoadLeaderboard(Guid competitionId, bool forceRefresh = false)
        {
            try
            {
                var response = await CompetitionService.Instance.GetLeaderboard(CancellationToken, competitionId, forceRefresh).FirstOrDefaultAsync();

                if (response != null)
                {
                    CurrentUser = response.CurrentUser;
                    TopUserList = response.TopUsers;
                    // A zero total falls back to the number of top users returned: a total of 0
                    // with 3 top users gives 3, while a total of 120 stays 120.
                    TotalUsers = response.TotalUsersCount == 0 ? response.TopUsers.Count : response.TotalUsersCount;
                    // The leaderboard counts as empty only when no top users came back.
                    IsLeaderboardEmpty = TopUserList.Any() ? false : true;
                }
            }
            catch (Exception ex)
            {
                ManageViewModelException(ex);
            }
        }

        private async Task LoadMatches(Guid competitionId, bool forceRefresh = false)
        {
            try
            {
                var response = await CompetitionService.Instance.ListMatches(CancellationToken, competitionId).FirstOrDefaultAsync();
                if (response != null)
                {
                    // Matches are grouped by the calendar date of their prognosis deadline, so
                    // deadlines at 14:00 and 20:00 on the same day share one group; groups keep
                    // the order in which their first match appears.
                    MatchGroups = response.MatchInfos.Safe().GroupBy(m => m.MaxPrognosisDate.Date).Select(g => new MatchGroupViewModel(g.Key, g.ToList(), competitionId)).ToList();
                }
            }
            catch (Exception ex)
            {
                ManageViewModelException(ex);
            }
        }

        private Task DoRefreshCachesCommand()
        {
            // While offline the refresh does nothing and completes at once.
            if (!ResilienceService.Instance.IsConnected)
                return Task.CompletedTask;

            return LoadData(true);
        }

        private Task DoShowUserDetailCommand(CompetitionLeaderboardUserSdo user)
        {
            return UserProfileService.Instance.ShowUserProfile(user?.Id);
        }

        private Task DoLeaveRoom()
        {
            return SignalRService.Instance.LeaveRoom(PushGroupKeySdo.CompetitionRoom, ChannelId, RoomEncryptionTypeSdo.ClearText);
        }

        private Task DoJoinRoom()
        {
            try
            {
                // The catch covers exceptions thrown while starting the join; the returned task is
                // handed to the command as it is.
                return SignalRService.Instance.JoinRoom(PushGroupKeySdo.CompetitionRoom, ChannelId, RoomEncryptionTypeSdo.ClearText);
            }
            catch (Exception ex)
            {
                // Reports the room id and the view model name along with the exception.
                ManageViewModelException(ex, new() { { "RoomId", ChannelId.ToString() }, { "ViewModel", GetType().Name } });
                return Task.CompletedTask;
            }
        }

        private Task DoShowFanZoneCommand()
        {
            // The view model type given last makes the chat return to this screen.
            return NavigationService.Instance.Navigate<ChatMessagesViewModel, ChatMessagesViewModel.Navigation>(new ChatMessagesViewModel.Navigation
            (
                RoomConversationTypeSdo.CompetitionRoom,
                CompetitionName,
                PushGroupKeySdo.CompetitionRoom,
                ChannelId,
                string.Empty,
                false,
                typeof(CompetitionLeaderboardViewModel)
            ));
        }

        /// <summary>
        /// Replaces an updated match in place: it finds the group holding a match with the same id,
        /// swaps the match at that index, and raises MatchGroups.
        /// </summary>
        private async void UpdateMatchDatasMessageReceived(MatchUpdatedMessage message)
        {
            // Updates that arrive before any groups are loaded are ignored.
            if (MatchGroups != null && MatchGroups.Any())
            {
                // Finds the group that holds a match with the same id as the update; null Matchs
                // lists are skipped, and a missing match leaves nothing changed.
                var groupedMatch = MatchGroups.FirstOrDefault(g => g.Matchs?.Any(m => m.MatchId == message.UpdatedMatch?.MatchId) == true);

                var match = groupedMatch?.Matchs?.FirstOrDefault(m => m.MatchId == message.UpdatedMatch?.MatchId);
                if (match != null)
                {
                    var relMatchIndex = MatchGroups.IndexOf(groupedMatch);
                    var matchIdx = groupedMatch.Matchs.IndexOf(match);
                    // The list stays the same instance, so SetProperty would not notice the
                    // change.
                    MatchGroups[relMatchIndex].Matchs[matchIdx] = message.UpdatedMatch;

                    // Raising the change by hand makes bound views re-read the groups and show the
                    // new match data.
                    await RaisePropertyChanged(() => MatchGroups);
                }
            }
        }
        #endregion
    }

}
