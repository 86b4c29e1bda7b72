/*
 * Shows the detail screen for one competition match. PrepareImpl stores the Navigation payload,
 * which holds a post match and a competition id. Initialize then fills the bindable properties
 * from that payload through InitMatchDatas. Next it fetches the match again from
 * CompetitionService, and if a result arrives it replaces Nav.Match, fills the properties again
 * and publishes a MatchUpdatedMessage. InitMatchDatas copies names, images, winner flags, the
 * user's choice, vote percentages and stadium data, then awaits three forecaster lists one after
 * another. PrepareImpl must run before Initialize, because every step reads Nav.
 */
using MvvmCross.Commands;
using Eltaria.DataObject.Competition;
using Eltaria.DataObject.Prognostic;
using Eltaria.Mobile.Core.Messenging;
using Eltaria.Mobile.Core.Messenging.WorldCup;
using Eltaria.Mobile.Core.Services.Cdn;
using Eltaria.Mobile.Core.Services.Competitions;
using Eltaria.Mobile.Core.Services.Navigation;
using Eltaria.Mobile.Core.Services.Users;
using Eltaria.Mobile.Core.ViewModels.Base;
using Eltaria.Mobile.Core.ViewModels.Competition.SubViewModels;
using Eltaria.Mobile.EmbeddedResources;
using Eltaria.Mobile.Utils.Extensions;
using System;
using System.Collections.Generic;
using System.Reactive.Linq;
using System.Threading.Tasks;
using Eltaria.Mobile.Common.Extensions;

namespace Eltaria.Mobile.Core.ViewModels.Competition
{
    public class CompetitionMatchDetailViewModel : BaseViewModel<CompetitionMatchDetailViewModel.Navigation>
    {
        public class Navigation
        {
            public PostSocMatchSdo Match { get; set; }
            public Guid CompetitionId { get; set; }
        }

        /// <summary>
        /// Hides the bottom navigation each time the view appears.
        /// </summary>
        public override void ViewAppeared()
        {
            this.IsBottomNavigationVisible(false);
        }

        public override Task Initialize()
        {
            return InitializeLogic();
        }

        /// <summary>
        /// A new command instance is built on every read of this property.
        /// </summary>
        public IMvxAsyncCommand<ForecasterSdo> ShowUserDetailCommand => new MvxAsyncCommand<ForecasterSdo>(DoShowUserDetailCommand);

        /// <summary>
        /// True only when the user picked the draw and the prognosis type is Winner. The
        /// UserChoiceIsDraw setter raises the change notification for this computed value.
        /// </summary>
        public bool ShouldDisplayUserChoiceDraw => UserChoiceIsDraw && PrognosisType == MatchPrognosisTypeSdo.Winner;

        #region Fields
        private Navigation _nav;
        private MatchPrognosisTypeSdo _prognosisType;
        private bool _participantsVisibility;
        private bool _isScoreMode;
        private bool _participant1UserListVisibility;
        private bool _participant2UserListVisibility;
        private bool _drawUserListVisibility;
        private List<ForecasterSdo> _participant1UserList;
        private List<ForecasterSdo> _drawUserList;
        private List<ForecasterSdo> _participant2UserList;
        private PostSocMatchSdo _match;
        private Guid _participant1Id;
        private Guid _participant2Id;
        private Guid _matchId;
        private int _participant1Percentage;
        private int _drawPercentage;
        private int _participant2Percentage;
        private bool _matchEnded;
        private bool _userChoiceIsParticipant1;
        private bool _userChoiceIsParticipant2;
        private bool _userChoiceIsDraw;
        private string _userImage;
        private string _statsHeaderLabel;
        private string _headerLabel;
        private bool _isParticipant1Winner;
        private bool _isParticipant2Winner;
        private string _groupName;
        private string _groupColor;
        private string _stadiumImage;
        private string _participant1Name;
        private string _participant1Image;
        private string _participant2Image;
        private string _stadiumName;
        private string _participant2Name;
        #endregion

        #region Propeties
        public Navigation Nav { get => _nav; set => SetProperty(ref _nav, value); }
        public MatchPrognosisTypeSdo PrognosisType { get => _prognosisType; set => SetProperty(ref _prognosisType, value); }
        public bool ParticipantsVisibility { get => _participantsVisibility; set => SetProperty(ref _participantsVisibility, value); }

        public bool IsScoreMode { get => _isScoreMode; set => SetProperty(ref _isScoreMode, value); }

        public bool Participant1UserListVisibility { get => _participant1UserListVisibility; set => SetProperty(ref _participant1UserListVisibility, value); }
        public bool Participant2UserListVisibility { get => _participant2UserListVisibility; set => SetProperty(ref _participant2UserListVisibility, value); }
        public bool DrawUserListVisibility { get => _drawUserListVisibility; set => SetProperty(ref _drawUserListVisibility, value); }

        public List<ForecasterSdo> Participant1UserList { get => _participant1UserList; set => SetProperty(ref _participant1UserList, value); }
        public List<ForecasterSdo> DrawUserList { get => _drawUserList; set => SetProperty(ref _drawUserList, value); }
        public List<ForecasterSdo> Participant2UserList { get => _participant2UserList; set => SetProperty(ref _participant2UserList, value); }


        public PostSocMatchSdo Match { get => _match; set => SetProperty(ref _match, value); }
        public Guid Participant1Id { get => _participant1Id; set => SetProperty(ref _participant1Id, value); }
        public Guid Participant2Id { get => _participant2Id; set => SetProperty(ref _participant2Id, value); }
        public Guid MatchId { get => _matchId; set => SetProperty(ref _matchId, value); }

        public int Participant1Percentage { get => _participant1Percentage; set => SetProperty(ref _participant1Percentage, value); }
        public int DrawPercentage { get => _drawPercentage; set => SetProperty(ref _drawPercentage, value); }
        public int Participant2Percentage { get => _participant2Percentage; set => SetProperty(ref _participant2Percentage, value); }
        public bool MatchEnded { get => _matchEnded; set => SetProperty(ref _matchEnded, value); }

        public bool UserChoiceIsParticipant1 { get => _userChoiceIsParticipant1; set => SetProperty(ref _userChoiceIsParticipant1, value); }
        public bool UserChoiceIsParticipant2 { get => _userChoiceIsParticipant2; set => SetProperty(ref _userChoiceIsParticipant2, value); }
        /// <summary>
        /// Also raises ShouldDisplayUserChoiceDraw, because that property is derived from this one
        /// and has no backing field of its own.
        /// </summary>
        public bool UserChoiceIsDraw { get => _userChoiceIsDraw; set { SetProperty(ref _userChoiceIsDraw, value); RaisePropertyChanged(() => ShouldDisplayUserChoiceDraw); } }
        public string UserImage { get => _userImage; set => SetProperty(ref _userImage, value); }

        public string StatsHeaderLabel { get => _statsHeaderLabel; set => SetProperty(ref _statsHeaderLabel, value); }

        public string HeaderLabel { get => _headerLabel; set => SetProperty(ref _headerLabel, value); }
        public bool IsParticipant1Winner { get => _isParticipant1Winner; set => SetProperty(ref _isParticipant1Winner, value); }
        public bool IsParticipant2Winner { get => _isParticipant2Winner; set => SetProperty(ref _isParticipant2Winner, value); }
        public string GroupName { get => _groupName; set => SetProperty(ref _groupName, value); }
        public string GroupColor { get => _groupColor; set => SetProperty(ref _groupColor, value); }
        public string StadiumImage { get => _stadiumImage; set => SetProperty(ref _stadiumImage, value); }
        public string Participant1Name { get => _participant1Name; set => SetProperty(ref _participant1Name, value); }
        public string Participant1Image { get => _participant1Image; set => SetProperty(ref _participant1Image, value); }
        public string Participant2Image { get => _participant2Image; set => SetProperty(ref _participant2Image, value); }
        public string StadiumName { get => _stadiumName; set => SetProperty(ref _stadiumName, value); }
        public string Participant2Name { get => _participant2Name; set => SetProperty(ref _participant2Name, value); }
        #endregion


        /// <summary>
        /// Keeps the navigation payload. InitializeLogic and InitMatchDatas read Nav, so this must
        /// run before Initialize.
        /// </summary>
        protected override void PrepareImpl(Navigation parameter)
        {
            Nav = parameter;
        }


        /// <summary>
        /// Fills the screen twice. The first pass uses the cached match so something shows at once,
        /// and the second pass uses the fetched match. Any exception from either pass or from the
        /// fetch ends up in the catch below.
        /// </summary>
        private async Task InitializeLogic()
        {
            try
            {
                await InitMatchDatas();

                // GetMatch returns an observable. LastOrDefaultAsync waits for it to complete and
                // yields its last value, or null if it emitted nothing, in which case no update
                // happens.
                var result = await CompetitionService.Instance.GetMatch(CancellationToken, Nav.CompetitionId, Nav.Match.Match.MatchId)?.LastOrDefaultAsync();

                if (result != null)
                {
                    // The fresh match replaces the payload, so the second InitMatchDatas call and
                    // the published message both use it.
                    Nav.Match = result.Match;

                    await InitMatchDatas();
                    // Sends the refreshed match, wrapped in a new MatchPrognosisViewModel, through
                    // the messenger.
                    EltariaMvxMessenger.Instance.Publish(new MatchUpdatedMessage(this) { UpdatedMatch = new MatchPrognosisViewModel(Nav.Match, Nav.CompetitionId) });
                }
            }
            catch (Exception ex)
            {
                // Every failure, including an out-of-range participant index, is passed here with
                // a null second argument.
                ManageViewModelException(ex, null);
            }
        }

        /// <summary>
        /// forceRefresh is forwarded to all three forecaster requests. Both calls in this class use
        /// the default of false.
        /// </summary>
        private async Task InitMatchDatas(bool forceRefresh = false)
        {
            this.Match = Nav.Match;

            if (this.Match != null)
            {
                // Falls back to Guid.Empty when the inner match is missing. That empty id is then
                // used for the forecaster requests.
                MatchId = Match.Match?.MatchId ?? Guid.Empty;
                MatchEnded = Match.IsMatchResultSet;

                GroupName = Match.MatchGroup?.Name;
                GroupColor = Match.MatchGroup?.Color;
                // Indexes 0 and 1 directly. The null-conditional only guards a null entry, so a
                // list with fewer than two participants throws here.
                Participant1Id = Match.Participants[0]?.Participant?.PatId ?? Guid.Empty;
                Participant2Id = Match.Participants[1]?.Participant?.PatId ?? Guid.Empty;

                Participant1Image = Match.Participants[0]?.Participant?.Image;
                Participant1Name = Match.Participants[0]?.Participant?.Name;
                Participant2Image = Match.Participants[1]?.Participant?.Image;
                Participant2Name = Match.Participants[1]?.Participant?.Name;
                IsParticipant1Winner = Match.Participants[0]?.IsWinner ?? false;
                IsParticipant2Winner = Match.Participants[1]?.IsWinner ?? false;

                HeaderLabel = Match.GetHeaderLabel();
                UserImage = ImageCdnService.Instance.GetMyProfileImage();

                // The user's choice is matched by display name, not by participant id.
                UserChoiceIsParticipant1 = Match.MyPrognosisName == Participant1Name;
                UserChoiceIsParticipant2 = Match.MyPrognosisName == Participant2Name;
                UserChoiceIsDraw = Match.IsMyPrognosisDraw;

                // With three answers the order is participant 1, draw, participant 2. With two
                // answers there is no draw entry.
                if (Match.PrognosisAnswers?.Count == 3)
                {
                    Participant1Percentage = Match.PrognosisAnswers[0]?.Percent ?? 0;
                    DrawPercentage = Match.PrognosisAnswers[1]?.Percent ?? 0;
                    Participant2Percentage = Match.PrognosisAnswers[2]?.Percent ?? 0;

                    // When any share is 33 and any two shares are equal, all three are shown as
                    // 33. For example, 34/33/33 fails no test and becomes 33/33/33.
                    if ((Participant1Percentage == 33 || DrawPercentage == 33 || Participant2Percentage == 33) && (Participant1Percentage == DrawPercentage || DrawPercentage == Participant2Percentage || Participant2Percentage == Participant1Percentage))
                    {
                        Participant1Percentage = 33;
                        DrawPercentage = 33;
                        Participant2Percentage = 33;
                    }
                }
                else if (Match.PrognosisAnswers?.Count == 2)
                {
                    // DrawPercentage is not touched in this branch, so it keeps whatever value it
                    // had before. The same holds for all three shares when the count is neither 2
                    // nor 3.
                    Participant1Percentage = Match.PrognosisAnswers[0]?.Percent ?? 0;
                    Participant2Percentage = Match.PrognosisAnswers[1]?.Percent ?? 0;
                }

                // False when the inner match is null.
                IsScoreMode = Match.Match?.PrognosisType == MatchPrognosisTypeSdo.Score;

                StadiumImage = Match.MatchLocation?.Image;
                StadiumName = Match.MatchLocation?.Name;

                // Requests the forecasters who picked participant 1. The three requests run one
                // after another, not in parallel.
                var participants1UsersResult = await CompetitionForecastService.Instance.ForecastersAsync(MatchId, CancellationToken, Participant1Id, forceRefresh);

                Participant1UserList = participants1UsersResult?.Forecasters;
                // A null list makes the lifted comparison false, so the list is hidden.
                Participant1UserListVisibility = Participant1UserList?.Count > 0;

                // Omitting the participant id requests the draw forecasters.
                var drawUsersResult = await CompetitionForecastService.Instance.ForecastersAsync(MatchId, CancellationToken, forceRefresh: forceRefresh);

                DrawUserList = drawUsersResult?.Forecasters;
                DrawUserListVisibility = DrawUserList?.Count > 0;

                var participants2UsersResult = await CompetitionForecastService.Instance.ForecastersAsync(MatchId, CancellationToken, Participant2Id, forceRefresh);

                Participant2UserList = participants2UsersResult?.Forecasters;
                Participant2UserListVisibility = Participant2UserList?.Count > 0;

                // The forecaster section is shown when at least one of the three lists has
                // entries.
                ParticipantsVisibility = Participant1UserListVisibility
                    || DrawUserListVisibility
                    || Participant2UserListVisibility;

                // Shows the results label once the match result is set, and the trends label
                // otherwise.
                StatsHeaderLabel = MatchEnded ? CompetitionStrings.TxtResultsLabel : CompetitionStrings.TxtTrendsLabel;

                // Defaults to Winner when the inner match is null. It is set only after the
                // forecaster requests have finished.
                PrognosisType = Match.Match?.PrognosisType ?? MatchPrognosisTypeSdo.Winner;
            }
        }

        Task DoShowUserDetailCommand(ForecasterSdo user)
        {
            // Passes a null id when no user is given.
            return UserProfileService.Instance.ShowUserProfile(user?.Id);
        }
    }
}
