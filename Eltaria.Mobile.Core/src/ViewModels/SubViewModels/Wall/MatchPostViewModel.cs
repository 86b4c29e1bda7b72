/*
 * Turns one wall post about a match into bindable state for a prediction tile, and lets the user
 * place or withdraw a prediction on it. The constructor reads the post's match, participants,
 * location and answer statistics once and fills the display properties from them. DoPrognostic and
 * DoChangePrognosis then edit the answer counts held in Post.MatchInfos, recompute the three
 * percentages through SetPercentages, and flip the flags that decide what the tile shows. A pick
 * is applied locally first and sent to CompetitionForecastService afterwards; when the save does
 * not report success, DoChangePrognosis undoes it. Answers are read in the order participant 1,
 * draw, participant 2, and two-answer posts are padded to that shape by WithDrawPlaceholder.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading.Tasks;
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using Eltaria.DataObject.Post;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.Services.Cdn;
using System.Linq;
using Eltaria.Mobile.Core.Services.Competitions;
using Eltaria.Mobile.Core.Services;
using Eltaria.Mobile.Common.Helper;
using Eltaria.DataObject.Prognostic;
using Eltaria.Mobile.Core.Models.NavigationObjects;
using Eltaria.Mobile.Core.StateObjects;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.Prognostic;
using Eltaria.DataObject.Contribution;
using Eltaria.Mobile.Core.ViewModels.Base;
using Eltaria.Mobile.Core.ViewModels.Competition;
using Eltaria.DataObject.Competition;
using Eltaria.Mobile.EmbeddedResources;

namespace Eltaria.Mobile.Core.ViewModels.SubViewModels.Wall
{
    /// <summary>
    /// Holds the post it was built from in Post and works on that post's MatchInfos, so changes to
    /// answer counts and MyPrognosis show up in that object too.
    /// </summary>
    public class MatchPostViewModel : BaseViewModel, IPrognosticateViewModel
    {
        #region command

        /// <summary>
        /// Both command properties build a new command object on each read, so a binding that reads
        /// them twice gets two different instances that wrap the same method.
        /// </summary>
        public IMvxAsyncCommand<PrognosticateParameters> PrognosticateCommand => new MvxAsyncCommand<PrognosticateParameters>(DoPrognostic);
        public IMvxCommand ChangePrognosisCommand => new MvxCommand(DoChangePrognosis);


        /// <summary>
        /// The draw marker shows only for score-type matches. UserChoiceIsDraw raises a change for
        /// this property, but PrognosisType does not, so PrognosisType is set in the constructor
        /// before the user choice.
        /// </summary>
        public bool ShouldDisplayUserChoiceDraw => UserChoiceIsDraw && PrognosisType == MatchPrognosisTypeSdo.Score;

        /// <summary>
        /// Both parts are always present because the constructor replaces a missing location name
        /// or city with an empty string, so an unknown location reads " - ".
        /// </summary>
        public string StadiumAndCity => $"{StadiumName} - {CityName}";

        #endregion


        #region private properties


        private string _timeLabel;
        private string _dateLabel;
        private string _scoreLabel;
        private bool _isMatchInProgress;
        private string _timerInfosLabel;
        private string _userSuccessLabel;
        private string _userSuccessInfosLabel;
        private MatchPrognosisTypeSdo _prognosisType;
        private bool _isDrawPossible;
        private bool _userPrognosisRight;
        private EltariaPostSdo _post;
        private Guid _participant1Id;
        private Guid _participant2Id;
        private Guid _matchId;
        private int _participant1Percentage;
        private int _drawPercentage;
        private int _participant2Percentage;
        private bool _matchEnded;
        private bool _canChangePrognosis;
        private bool _userChoiceIsParticipant1;
        private bool _userChoiceIsParticipant2;
        private bool _userChoiceIsDraw;
        private string _userImage;
        private string _prognosisEndingInLabel;
        private bool _canSubmitPrognosis;
        private string _headerLabel;
        private string _myPrognosisLabel;
        private bool _isPrognosisDone;
        private bool _isParticipant1Winner;
        private bool _isParticipant2Winner;
        private string _groupName;
        private string _cityName;
        private string _groupColor;
        private string _groupTextColor;
        private string _stadiumImage;
        private string _participant1Name;
        private string _participant1Image;
        private string _participant2Image;
        private string _stadiumName;
        private string _participant2Name;
        private bool _isResultKnown;

        /// <summary>
        /// Set once in the constructor from MatchEnded and IsPrognosisDone; it is not recomputed
        /// when a prediction is placed or withdrawn later.
        /// </summary>
        private bool _shouldShowEndedMatchLabel;

       

        #endregion
        #region public Properties

        public string TimeLabel
        {
            get => _timeLabel;
            set => SetProperty(ref _timeLabel, value, nameof(TimeLabel));
        }

        public string DateLabel
        {
            get => _dateLabel;
            set => SetProperty(ref _dateLabel, value, nameof(DateLabel));
        }

        public string ScoreLabel
        {
            get => _scoreLabel;
            set => SetProperty(ref _scoreLabel, value, nameof(ScoreLabel));
        }

        public bool IsMatchInProgress
        {
            get => _isMatchInProgress;
            set => SetProperty(ref _isMatchInProgress, value, nameof(IsMatchInProgress));
        }

        public string TimerInfosLabel
        {
            get => _timerInfosLabel;
            set => SetProperty(ref _timerInfosLabel, value, nameof(TimerInfosLabel));
        }

        public string UserSuccessLabel
        {
            get => _userSuccessLabel;
            set => SetProperty(ref _userSuccessLabel, value, nameof(UserSuccessLabel));
        }

        public string UserSuccessInfosLabel
        {
            get => _userSuccessInfosLabel;
            set => SetProperty(ref _userSuccessInfosLabel, value, nameof(UserSuccessInfosLabel));
        }

        public MatchPrognosisTypeSdo PrognosisType
        {
            get => _prognosisType;
            set => SetProperty(ref _prognosisType, value, nameof(PrognosisType));
        }

        public bool IsDrawPossible
        {
            get => _isDrawPossible;
            set => SetProperty(ref _isDrawPossible, value, nameof(IsDrawPossible));
        }
        public bool UserPrognosisRight
        {
            get => _userPrognosisRight;
            set => SetProperty(ref _userPrognosisRight, value, nameof(UserPrognosisRight));
        }

        public EltariaPostSdo Post
        {
            get => _post;
            set => SetProperty(ref _post, value, nameof(Post));
        }

        public Guid Participant1Id
        {
            get => _participant1Id;
            set => SetProperty(ref _participant1Id, value, nameof(Participant1Id));
        }

        public Guid Participant2Id
        {
            get => _participant2Id;
            set => SetProperty(ref _participant2Id, value, nameof(Participant2Id));
        }

        public Guid MatchId
        {
            get => _matchId;
            set => SetProperty(ref _matchId, value, nameof(MatchId));
        }

        public int Participant1Percentage
        {
            get => _participant1Percentage;
            set => SetProperty(ref _participant1Percentage, value, nameof(Participant1Percentage));
        }

        public int DrawPercentage
        {
            get => _drawPercentage;
            set => SetProperty(ref _drawPercentage, value, nameof(DrawPercentage));
        }

        public int Participant2Percentage
        {
            get => _participant2Percentage;
            set => SetProperty(ref _participant2Percentage, value, nameof(Participant2Percentage));
        }

        public bool MatchEnded
        {
            get => _matchEnded;
            set => SetProperty(ref _matchEnded, value, nameof(MatchEnded));
        }

        public bool CanChangePrognosis
        {
            get => _canChangePrognosis;
            set => SetProperty(ref _canChangePrognosis, value, nameof(CanChangePrognosis));
        }

        public bool UserChoiceIsParticipant1
        {
            get => _userChoiceIsParticipant1;
            set => SetProperty(ref _userChoiceIsParticipant1, value, nameof(UserChoiceIsParticipant1));
        }

        public bool UserChoiceIsParticipant2
        {
            get => _userChoiceIsParticipant2;
            set => SetProperty(ref _userChoiceIsParticipant2, value, nameof(UserChoiceIsParticipant2));
        }

        public bool UserChoiceIsDraw
        {
            get => _userChoiceIsDraw;
            set
            {
                SetProperty(ref _userChoiceIsDraw, value, nameof(UserChoiceIsDraw));
                // Derived property: without this extra notification, a bound view would keep
                // showing the old draw marker after DoPrognostic or DoChangePrognosis changes the
                // choice.
                RaisePropertyChanged(() => ShouldDisplayUserChoiceDraw);
            }
        }
        public string UserImage
        {
            get => _userImage;
            set
            {
                SetProperty(ref _userImage, value, nameof(UserImage));
            }
        }

        public string PrognosisEndingInLabel
        {
            get => _prognosisEndingInLabel;
            set
            {
                SetProperty(ref _prognosisEndingInLabel, value, nameof(PrognosisEndingInLabel));
            }
        }

        public bool CanSubmitPrognosis
        {
            get => _canSubmitPrognosis;
            set => SetProperty(ref _canSubmitPrognosis, value, nameof(CanSubmitPrognosis));
        }

        public string HeaderLabel
        {
            get => _headerLabel;
            set => SetProperty(ref _headerLabel, value, nameof(HeaderLabel));
        }

        public string MyPrognosisLabel
        {
            get => _myPrognosisLabel;
            set => SetProperty(ref _myPrognosisLabel, value, nameof(MyPrognosisLabel));
        }

        public bool IsPrognosisDone
        {
            get => _isPrognosisDone;
            set => SetProperty(ref _isPrognosisDone, value, nameof(IsPrognosisDone));
        }

        public bool IsParticipant1Winner
        {
            get => _isParticipant1Winner;
            set => SetProperty(ref _isParticipant1Winner, value, nameof(IsParticipant1Winner));
        }

        public bool IsParticipant2Winner
        {
            get => _isParticipant2Winner;
            set => SetProperty(ref _isParticipant2Winner, value, nameof(IsParticipant2Winner));
        }

        public string GroupName
        {
            get => _groupName;
            set => SetProperty(ref _groupName, value, nameof(GroupName));
        }

        public string CityName
        {
            get => _cityName;
            set
            {
                SetProperty(ref _cityName, value, nameof(CityName));
                // StadiumAndCity is computed from this value and StadiumName, so both setters
                // raise its change.
                RaisePropertyChanged(() => StadiumAndCity);
            }
        }

        public string GroupColor
        {
            get => _groupColor;
            set => SetProperty(ref _groupColor, value, nameof(GroupColor));
        }

        public string GroupTextColor
        {
            get => _groupTextColor;
            set => SetProperty(ref _groupTextColor, value, nameof(GroupTextColor));
        }

        public string StadiumImage
        {
            get => _stadiumImage;
            set => SetProperty(ref _stadiumImage, value, nameof(StadiumImage));
        }

        public string Participant1Name
        {
            get => _participant1Name;
            set => SetProperty(ref _participant1Name, value, nameof(Participant1Name));
        }

        public string Participant1Image
        {
            get => _participant1Image;
            set => SetProperty(ref _participant1Image, value, nameof(Participant1Image));
        }

        public string Participant2Image
        {
            get => _participant2Image;
            set => SetProperty(ref _participant2Image, value, nameof(Participant2Image));
        }

        public string StadiumName
        {
            get => _stadiumName;
            set
            {
                SetProperty(ref _stadiumName, value, nameof(StadiumName));
                RaisePropertyChanged(() => StadiumAndCity);
            }
        }

        public string Participant2Name
        {
            get => _participant2Name;
            set => SetProperty(ref _participant2Name, value, nameof(Participant2Name));
        }

        public bool IsResultKnown
        {
            get => _isResultKnown;
            set => SetProperty(ref _isResultKnown, value, nameof(IsResultKnown));
        }

        public bool ShouldShowEndedMatchLabel
        {
            get => _shouldShowEndedMatchLabel;
            set => SetProperty(ref _shouldShowEndedMatchLabel, value, nameof(ShouldShowEndedMatchLabel));
        }

        #endregion
        #region constructor

        /// <summary>
        /// Reads Participants[0] and Participants[1] by index, so the post must carry at least two
        /// participants or the constructor throws. Participant 1 and 2 in every property mean those
        /// two list positions.
        /// </summary>
        public MatchPostViewModel(EltariaPostSdo post)
        {
            Post = post;
            MatchId = post.MatchInfos.Match.MatchId;
            MatchEnded = post.MatchInfos.IsMatchResultSet;
            UserPrognosisRight = post.MatchInfos.IsMyPrognosisGood;
            // Both success labels are picked from UserPrognosisRight even before the match has
            // ended; the view decides when to show them.
            UserSuccessLabel = UserPrognosisRight ? CompetitionStrings.TxtCongratsLabel : CompetitionStrings.TxtTooBadLabel;
            UserSuccessInfosLabel = UserPrognosisRight ? CompetitionStrings.TxtGoodPrognosisLabel : CompetitionStrings.TxtWrongPrognosisLabel;
            IsDrawPossible = post.MatchInfos.Match.IsDrawPossible;
            PrognosisType = post.MatchInfos.Match.PrognosisType;
            GroupName = post.MatchInfos.MatchGroup.Name;
            GroupColor = post.MatchInfos.MatchGroup.Color;
            GroupTextColor = post.MatchInfos.MatchGroup.TextColor;
            Participant1Id = post.MatchInfos.Participants[0].Participant.PatId;
            Participant2Id = post.MatchInfos.Participants[1].Participant.PatId;
            Participant1Image = post.MatchInfos.Participants[0].Participant.Image;
            Participant1Name = post.MatchInfos.Participants[0].Participant.Name;
            Participant2Image = post.MatchInfos.Participants[1].Participant.Image;
            Participant2Name = post.MatchInfos.Participants[1].Participant.Name;
            IsParticipant1Winner = post.MatchInfos.Participants[0].IsWinner;
            IsParticipant2Winner = post.MatchInfos.Participants[1].IsWinner;
            HeaderLabel = post.MatchInfos.GetHeaderLabel();
            IsPrognosisDone = post.MatchInfos.IsPrognosisDone;

            UserImage = ImageCdnService.Instance.GetMyProfileImage();
            // The user's choice is matched by participant name, not by id, so two participants
            // with the same name would both be marked. A draw pick comes from its own flag
            // instead.
            UserChoiceIsParticipant1 = post.MatchInfos.MyPrognosisName == Participant1Name;
            UserChoiceIsParticipant2 = post.MatchInfos.MyPrognosisName == Participant2Name;
            UserChoiceIsDraw = post.MatchInfos.IsMyPrognosisDraw;
            PrognosisEndingInLabel = post.MatchInfos.GetPrognosisEndingInLabel();
            int totalUsers;

            // Counts voters only for the two answer shapes this tile knows: three answers
            // (participant 1, draw, participant 2) or two (participant 1, participant 2). Any
            // other count gives zero, which sends the percentages to the all-zero branch below.
            if (post.MatchInfos.PrognosisAnswers.Count == 3)
            {
                var answers = Post.MatchInfos.PrognosisAnswers;
                totalUsers = answers[0].Users + answers[1].Users + answers[2].Users;
            }
            else if(post.MatchInfos.PrognosisAnswers.Count == 2)
            {
                var answers = Post.MatchInfos.PrognosisAnswers;
                totalUsers = answers[0].Users + answers[1].Users;
            }
            else{
                totalUsers = 0;
            }

            // Uses the server's Percent values rather than recomputing them from Users; the voter
            // total only gates whether any percentage is shown.
            if (post.MatchInfos.PrognosisAnswers.Count == 3 && totalUsers > 0)
            {
                int percent0 = post.MatchInfos.PrognosisAnswers[0].Percent;
                int percent1 = post.MatchInfos.PrognosisAnswers[1].Percent;
                int percent2 = post.MatchInfos.PrognosisAnswers[2].Percent;

                // Treated as an even split when any answer is 33 and any two answers are equal, in
                // which case all three show 33. For example 33, 33, 34 becomes 33, 33, 33.
                bool isEvenSplit = (percent0 == 33 || percent1 == 33 || percent2 == 33)
                    && (percent0 == percent1 || percent1 == percent2 || percent2 == percent0);

                if (isEvenSplit)
                {
                    Participant1Percentage = 33;
                    DrawPercentage = 33;
                    Participant2Percentage = 33;
                }
                else
                {
                    // Each answer that holds the largest value takes whatever the other two leave
                    // of 100, so rounding loss goes to the leader. Example: 45, 20, 34 (sum 99)
                    // gives participant 1 100 - 20 - 34 = 46, draw 20, participant 2 34, total
                    // 100.
                    int maxPercent = Math.Max(percent0, Math.Max(percent1, percent2));
                    Participant1Percentage = percent0 == maxPercent ? 100 - percent1 - percent2 : percent0;
                    DrawPercentage = percent1 == maxPercent ? 100 - percent0 - percent2 : percent1;
                    Participant2Percentage = percent2 == maxPercent ? 100 - percent1 - percent0 : percent2;
                }
            }
            else if (post.MatchInfos.PrognosisAnswers.Count == 2 && totalUsers > 0)
            {
                // Same remainder rule for two answers: 60 and 39 become 61 and 39. DrawPercentage
                // is not set here and keeps its default of 0.
                int percent0 = post.MatchInfos.PrognosisAnswers[0].Percent;
                int percent1 = post.MatchInfos.PrognosisAnswers[1].Percent;
                int maxPercent = Math.Max(percent0, percent1);
                Participant1Percentage = percent0 == maxPercent ? 100 - percent1 : percent0;
                Participant2Percentage = percent1 == maxPercent ? 100 - percent0 : percent1;
            }
            else
            {
                Participant1Percentage = 0;
                DrawPercentage = 0;
                Participant2Percentage = 0;
            }

            // A missing location, or missing fields in it, turns into empty strings so the bound
            // labels never receive null. The city is shown in upper case.
            StadiumImage = post.MatchInfos.MatchLocation?.Image ?? string.Empty;
            StadiumName = post.MatchInfos.MatchLocation?.Name ?? string.Empty;
            CityName = post.MatchInfos.MatchLocation?.City?.ToUpper() ?? string.Empty;
            // Submitting needs the match to accept predictions, the deadline (compared in UTC) not
            // to have passed, and no prediction yet. Changing needs only the first two, so a user
            // who already predicted can still change before the deadline.
            CanSubmitPrognosis = post.MatchInfos.IsPrognosticable && DateTime.UtcNow < post.MatchInfos.MaxPrognosisDate && !post.MatchInfos.IsPrognosisDone;
            CanChangePrognosis = post.MatchInfos.IsPrognosticable && DateTime.UtcNow < post.MatchInfos.MaxPrognosisDate;
            // Shows the ended-match notice only to users who never predicted on a finished match.
            ShouldShowEndedMatchLabel = MatchEnded && !IsPrognosisDone;

            TimerInfosLabel = post.MatchInfos.GetPrognosisTileHeaderLabel();
            // In progress means the start time, compared in UTC, has passed while no result is
            // recorded. Once the result is set this is false even though MatchEnded is true.
            IsMatchInProgress = !post.MatchInfos.IsMatchResultSet && post.MatchInfos.Match.BeginDate <= DateTime.UtcNow;

            // A participant without participation data counts as 0, so a match with no scores yet
            // reads "0 - 0".
            ScoreLabel = $"{post.MatchInfos.Participants[0].Participation?.Score ?? 0} - {post.MatchInfos.Participants[1].Participation?.Score ?? 0}";
            // The stored start time is converted to local time and formatted with the UI culture:
            // "t" gives the short time and "M" gives the month-and-day pattern.
            TimeLabel = Post.MatchInfos.Match.BeginDate.ToLocalTime().ToString("t", CultureInfo.CurrentUICulture);
            DateLabel = Post.MatchInfos.Match.BeginDate.ToLocalTime().ToString("M", CultureInfo.CurrentUICulture);
        }
        #endregion

        #region method
        /// <summary>
        /// Bound through PrognosticateCommand. A null ParticipantId means a draw; otherwise the id
        /// is compared with Participant1Id and Participant2Id.
        /// </summary>
        private async Task DoPrognostic(PrognosticateParameters parameters)
        {
            try
            {
                // These placeholders are used only when the post has neither two nor three
                // answers. They are not attached to Post, so increments on them are not kept.
                List<PrognosticAnswerSdo> prognosticateAnswers = new List<PrognosticAnswerSdo>
                {
                    new PrognosticAnswerSdo(),
                    new PrognosticAnswerSdo(),
                    new PrognosticAnswerSdo()
                };

                // Calculate total users prior to updating percentages
                int totalUsers = 0;
                // With three answers the Post's own list is used, so the increments below change
                // the post's stored counts directly.
                if (Post.MatchInfos.PrognosisAnswers.Count == 3)
                {
                    prognosticateAnswers = Post.MatchInfos.PrognosisAnswers;
                    totalUsers = prognosticateAnswers[0].Users + prognosticateAnswers[1].Users + prognosticateAnswers[2].Users;
                }
                else if (Post.MatchInfos.PrognosisAnswers.Count == 2)
                {
                    // With two answers, the padded list holds the post's own first and second
                    // answer objects at positions 0 and 2, so increments to them reach the post,
                    // while the padded draw entry is discarded after this call.
                    prognosticateAnswers = WithDrawPlaceholder(Post.MatchInfos.PrognosisAnswers, out totalUsers);
                }

                var prognostic = new PrognosticSdo();
                // The total gets one more voter before the chosen answer is incremented, so
                // SetPercentages sees counts and total that agree.
                totalUsers++; // Increment total users
                // Reset the user's choice before updating percentages
                UserChoiceIsParticipant1 = false;
                UserChoiceIsDraw = false;
                UserChoiceIsParticipant2 = false;

                // Each branch adds one voter to the matching position, 0, 1 or 2, and sets exactly
                // one choice flag. An id that matches neither participant changes no count or flag
                // and leaves the percentages unchanged, though the prediction is still sent as a
                // score type.
                if (!parameters.ParticipantId.HasValue)
                {
                    prognosticateAnswers[1].Users++;
                    prognostic.Type = MatchResultTypeSdo.Draw;
                    UserChoiceIsDraw = true; // Set the user's choice to draw
                    SetPercentages(prognosticateAnswers, totalUsers);
                }
                else
                {
                    prognostic.Type = MatchResultTypeSdo.Score;
                    prognostic.ParticipantId = parameters.ParticipantId;
                    if (parameters.ParticipantId == Participant1Id)
                    {
                        prognosticateAnswers[0].Users++;
                        UserChoiceIsParticipant1 = true; // Set the user's choice to participant 1
                        SetPercentages(prognosticateAnswers, totalUsers);
                    }
                    else if (parameters.ParticipantId == Participant2Id)
                    {
                        prognosticateAnswers[2].Users++;
                        UserChoiceIsParticipant2 = true; // Set the user's choice to participant 2
                        SetPercentages(prognosticateAnswers, totalUsers);
                    }
                }

                // The same list instance is stored on the post and sent to the server.
                // DoChangePrognosis reads element 0 of MyPrognosis to know which count to take
                // back.
                var prognosticList = new List<PrognosticSdo> { prognostic };

                Post.MatchInfos.MyPrognosis = prognosticList;

                // Counts, flags and labels are updated before the server call. If
                // PrognosticateAsync fails or throws, the pick is removed again locally through
                // DoChangePrognosis and any exception is logged.
                IsPrognosisDone = true;
                // Update the UI
                CanSubmitPrognosis = false;

                // Stays false unless the call returns a response whose Success is true; a null
                // response or a thrown exception both leave it false.
                var saved = false;
                try
                {
                    saved = (await CompetitionForecastService.Instance.PrognosticateAsync(MatchId, new PrognosticateRequestPcl
                    {
                        Prognostics = prognosticList
                    }))?.Success == true;
                }
                finally
                {
                    // Runs before the outer catch sees any exception, so the local counts are
                    // rolled back first and the exception is logged afterwards.
                    if (!saved)
                    {
                        DoChangePrognosis();
                    }
                }
            }
            catch (Exception e)
            {
                AppLogger.Instance.TrackException(e);
            }
        }

        /// <summary>
        /// Lays out two answers as [first, empty draw, second], the three-answer order, and gives
        /// their total users.
        /// </summary>
        private static List<PrognosticAnswerSdo> WithDrawPlaceholder(List<PrognosticAnswerSdo> answers, out int totalUsers)
        {
            // Two answers are read as participant 1 then participant 2, matching positions 0 and 2
            // of the three-answer layout.
            totalUsers = answers[0].Users + answers[1].Users;
            return new List<PrognosticAnswerSdo> { answers[0], new PrognosticAnswerSdo(), answers[1] };
        }

        /// <summary>
        /// Recomputes the three displayed percentages from raw Users counts in the order
        /// participant 1, draw, participant 2. The list must have at least three entries.
        /// </summary>
        private void SetPercentages(List<PrognosticAnswerSdo> answers, int totalUsers)
        {
            // No voters means nothing to divide by, so all three percentages are cleared.
            if (totalUsers == 0)
            {
                Participant1Percentage = 0;
                DrawPercentage = 0;
                Participant2Percentage = 0;
                return;
            }

            // Integer division truncates each share. Example: users 1, 0, 2 with total 3 give 33,
            // 0, 66.
            int percent0 = answers[0].Users * 100 / totalUsers;
            int percent1 = answers[1].Users * 100 / totalUsers;
            int percent2 = answers[2].Users * 100 / totalUsers;

            // The leader absorbs the truncation loss: with 33, 0, 66 participant 2 becomes 100 -
            // 33 - 0 = 67, and the shares add up to 100. When two answers tie for the lead, each
            // takes 100 minus the other two.
            int maxPercent = Math.Max(percent0, Math.Max(percent1, percent2));
            Participant1Percentage = percent0 == maxPercent ? 100 - percent1 - percent2 : percent0;
            DrawPercentage = percent1 == maxPercent ? 100 - percent0 - percent2 : percent1;
            Participant2Percentage = percent2 == maxPercent ? 100 - percent1 - percent0 : percent2;
        }

        /// <summary>
        /// Takes the user's current pick back out of the counts. It is bound through
        /// ChangePrognosisCommand and is also called by DoPrognostic to undo a pick the server did
        /// not save. It reads the pick from MyPrognosis but leaves MyPrognosis and the UserChoice
        /// flags as they are.
        /// </summary>
        private void DoChangePrognosis()
        {
            try
            {
                int totalUsers = 0;
                List<PrognosticAnswerSdo> prognosticateAnswers = new List<PrognosticAnswerSdo>
                {
                    new PrognosticAnswerSdo(),
                    new PrognosticAnswerSdo(),
                    new PrognosticAnswerSdo()
                };

                // Builds the same participant 1, draw, participant 2 layout as DoPrognostic, so
                // the decrements below hit the same positions the increments did.
                if (Post.MatchInfos.PrognosisAnswers.Count == 3)
                {
                    prognosticateAnswers = Post.MatchInfos.PrognosisAnswers;
                    totalUsers = prognosticateAnswers[0].Users + prognosticateAnswers[1].Users + prognosticateAnswers[2].Users;
                }
                else if (Post.MatchInfos.PrognosisAnswers.Count == 2)
                {
                    prognosticateAnswers = WithDrawPlaceholder(Post.MatchInfos.PrognosisAnswers, out totalUsers);
                }

                // Removes one voter from the total whatever the pick type was, mirroring the
                // increment in DoPrognostic.
                totalUsers--; // Decrement total users

                // An empty MyPrognosis list makes this index throw, which the catch below logs,
                // and then no count or flag is changed. A null first element matches neither
                // branch, so only the total is lowered.
                if (Post.MatchInfos.MyPrognosis[0]?.Type == MatchResultTypeSdo.Score)
                {
                    if (Post.MatchInfos.MyPrognosis[0].ParticipantId == Participant1Id)
                    {
                        // Each count is lowered by one but never below zero.
                        prognosticateAnswers[0].Users = prognosticateAnswers[0].Users > 0 ? prognosticateAnswers[0].Users - 1 : 0;
                    }
                    else if (Post.MatchInfos.MyPrognosis[0].ParticipantId == Participant2Id)
                    {
                        prognosticateAnswers[2].Users = prognosticateAnswers[2].Users > 0 ? prognosticateAnswers[2].Users - 1 : 0;
                    }
                }
                else if (Post.MatchInfos.MyPrognosis[0]?.Type == MatchResultTypeSdo.Draw)
                {
                    prognosticateAnswers[1].Users = prognosticateAnswers[1].Users > 0 ? prognosticateAnswers[1].Users - 1 : 0;
                }

                // Update percentages
                SetPercentages(prognosticateAnswers, totalUsers);

                // Submitting is open again only while the match still accepts predictions and the
                // deadline has not passed. This is the same rule the constructor uses for
                // CanChangePrognosis.
                IsPrognosisDone = false;
                CanSubmitPrognosis = Post.MatchInfos.IsPrognosticable && DateTime.UtcNow < Post.MatchInfos.MaxPrognosisDate;
            }
            catch (Exception e)
            {
                AppLogger.Instance.TrackException(e);
            }
        }
        #endregion
    }
}
