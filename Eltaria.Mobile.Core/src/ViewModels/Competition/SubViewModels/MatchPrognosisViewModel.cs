/*
 * Turns one match post into bindable state for a match prognosis tile and lets the user place or
 * change a pick. The constructor reads participants, labels, flags and vote percentages from the
 * post. A later pick goes through DoPrognostic: it first removes any earlier vote through
 * DoChangePrognosis, then adds the new vote, recomputes percentages with SetPercentages, writes
 * the pick back into the post, publishes an update message and sends the request. The score
 * pickers feed SetScore, which works out the picked participant from the higher score and then
 * calls DoPrognostic. Answer lists are read by position: participant 1, draw, participant 2 for
 * three-way matches, and participant 1, participant 2 for two-way ones.
 */
#nullable enable
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.Prognostic;
using MvvmCross.Commands;
using MvvmCross.Navigation;
using Eltaria.DataObject.Competition;
using Eltaria.DataObject.Prognostic;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.Services.MvxAI.CrossCore.ViewModels;
using Eltaria.Mobile.Core.Helpers;
using Eltaria.Mobile.Core.Messenging;
using Eltaria.Mobile.Core.Messenging.WorldCup;
using Eltaria.Mobile.Core.Services.Cdn;
using Eltaria.Mobile.Core.Services.Competitions;
using Eltaria.Mobile.Core.Services.Navigation;
using Eltaria.Mobile.Core.ViewModels.Base;
using Eltaria.Mobile.Core.ViewModels.Competition.SubViewModels;
using Eltaria.Mobile.Core.ViewModels.Prognostics.SubViewModels;
using Eltaria.Mobile.Core.ViewModels.SubViewModels.Pickers;
using Eltaria.Mobile.Core.ViewModels.User;
using Eltaria.Mobile.EmbeddedResources;
using Eltaria.Mobile.Utils.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Eltaria.Mobile.Core.ViewModels.Competition.SubViewModels
{
	public class MatchPrognosisViewModel : BaseViewModel, IPrognosticateViewModel
	{
		/// <summary>
		/// Passed on to match detail navigation, to cache clearing after a successful request, and
		/// to the view model rebuilt for update messages.
		/// </summary>
		private Guid _competitionId;

		/// <summary>
		/// Set only by DoShowScorePicker; it becomes false when participant 1 is the pick and its
		/// score is below participant 2's.
		/// </summary>
		private bool _isScore1Valid;
		public bool IsScore1Valid
		{
			get { return _isScore1Valid; }
			set { SetProperty(ref _isScore1Valid, value); }
		}

		/// <summary>
		/// Set only by DoShowScorePicker; it becomes false when participant 2 is the pick and its
		/// score is below participant 1's.
		/// </summary>
		private bool _isScore2Valid;
		public bool IsScore2Valid
		{
			get { return _isScore2Valid; }
			set { SetProperty(ref _isScore2Valid, value); }
		}

		private string? _dateLabel;
		public string? DateLabel
		{
			get { return _dateLabel; }
			set { SetProperty(ref _dateLabel, value); }
		}

		private bool _prognosisNotEnabledYet;
		public bool PrognosisNotEnabledYet
		{
			get { return _prognosisNotEnabledYet; }
			set { SetProperty(ref _prognosisNotEnabledYet, value); }
		}

		private bool _isMatchInProgress;
		public bool IsMatchInProgress
		{
			get { return _isMatchInProgress; }
			set { SetProperty(ref _isMatchInProgress, value); }
		}

		/// <summary>
		/// True when both scores are equal and participant 1 is the pick, so the pick cannot come
		/// from the scores alone.
		/// </summary>
		private bool _penaltyShootParticipant1;
		public bool PenaltyShootParticipant1
		{
			get { return _penaltyShootParticipant1; }
			set { SetProperty(ref _penaltyShootParticipant1, value); }
		}

		private bool _penaltyShootParticipant2;
		public bool PenaltyShootParticipant2
		{
			get { return _penaltyShootParticipant2; }
			set { SetProperty(ref _penaltyShootParticipant2, value); }
		}

		private bool _matchHasNotStarted;
		public bool MatchHasNotStarted
		{
			get { return _matchHasNotStarted; }
			set { SetProperty(ref _matchHasNotStarted, value); }
		}

		private bool _percentagesVisibility;
		public bool PercentagesVisibility
		{
			get { return _percentagesVisibility; }
			set { SetProperty(ref _percentagesVisibility, value); }
		}

		/// <summary>
		/// Sum of the users in every answer slot, computed in the constructor. It stays 0 when the
		/// post has neither two nor three answers.
		/// </summary>
		private int _prognosisCount;
		public int PrognosisCount
		{
			get { return _prognosisCount; }
			set { SetProperty(ref _prognosisCount, value); }
		}

		private bool _prognosisCountVisibility;
		public bool PrognosisCountVisibility
		{
			get { return _prognosisCountVisibility; }
			set { SetProperty(ref _prognosisCountVisibility, value); }
		}

		private string? _participant2ShortName;
		public string? Participant2ShortName
		{
			get { return _participant2ShortName; }
			set { SetProperty(ref _participant2ShortName, value); }
		}

		private string? _participant1ShortName;
		public string? Participant1ShortName
		{
			get { return _participant1ShortName; }
			set { SetProperty(ref _participant1ShortName, value); }
		}

		private string? _userSuccessLabel;
		public string? UserSuccessLabel
		{
			get { return _userSuccessLabel; }
			set { SetProperty(ref _userSuccessLabel, value); }
		}

		/// <summary>
		/// Assigned in the constructor before anything else reads it, hence the null-forgiving
		/// initializer. DoPrognostic and DoChangePrognosis write the updated pick and answers back
		/// into this same object.
		/// </summary>
		private PostSocMatchSdo _post = null!;
		public PostSocMatchSdo Post
		{
			get { return _post; }
			set { SetProperty(ref _post, value); }
		}

		private string? _userSuccessInfosLabel;
		public string? UserSuccessInfosLabel
		{
			get { return _userSuccessInfosLabel; }
			set { SetProperty(ref _userSuccessInfosLabel, value); }
		}

		private bool _userPrognosisRight;
		public bool UserPrognosisRight
		{
			get { return _userPrognosisRight; }
			set { SetProperty(ref _userPrognosisRight, value); }
		}

		private Guid _participant1Id;
		public Guid Participant1Id
		{
			get { return _participant1Id; }
			set { SetProperty(ref _participant1Id, value); }
		}

		private Guid _participant2Id;
		public Guid Participant2Id
		{
			get { return _participant2Id; }
			set { SetProperty(ref _participant2Id, value); }
		}

		private Guid _matchId;
		public Guid MatchId
		{
			get { return _matchId; }
			set { SetProperty(ref _matchId, value); }
		}

		private int _participant1Percentage;
		public int Participant1Percentage
		{
			get { return _participant1Percentage; }
			set { SetProperty(ref _participant1Percentage, value); }
		}

		private int _drawPercentage;
		public int DrawPercentage
		{
			get { return _drawPercentage; }
			set { SetProperty(ref _drawPercentage, value); }
		}

		private int _participant2Percentage;
		public int Participant2Percentage
		{
			get { return _participant2Percentage; }
			set { SetProperty(ref _participant2Percentage, value); }
		}

		private bool _matchEnded;
		public bool MatchEnded
		{
			get { return _matchEnded; }
			set { SetProperty(ref _matchEnded, value); }
		}

		private bool _userChoiceIsParticipant1;
		public bool UserChoiceIsParticipant1
		{
			get { return _userChoiceIsParticipant1; }
			set { SetProperty(ref _userChoiceIsParticipant1, value); }
		}

		private bool _userChoiceIsParticipant2;
		public bool UserChoiceIsParticipant2
		{
			get { return _userChoiceIsParticipant2; }
			set { SetProperty(ref _userChoiceIsParticipant2, value); }
		}

		private bool _userChoiceIsDraw;
		public bool UserChoiceIsDraw
		{
			get { return _userChoiceIsDraw; }
			set { SetProperty(ref _userChoiceIsDraw, value); }
		}

		private string? _userImage;
		public string? UserImage
		{
			get { return _userImage; }
			set { SetProperty(ref _userImage, value); }
		}

		private string? _prognosisEndingInLabel;
		public string? PrognosisEndingInLabel
		{
			get { return _prognosisEndingInLabel; }
			set { SetProperty(ref _prognosisEndingInLabel, value); }
		}

		private bool _canChangePrognosis;
		public bool CanChangePrognosis
		{
			get { return _canChangePrognosis; }
			set { SetProperty(ref _canChangePrognosis, value); }
		}

		private string? _scoreLabel;
		public string? ScoreLabel
		{
			get { return _scoreLabel; }
			set { SetProperty(ref _scoreLabel, value); }
		}

		private string? _myPrognosisLabel;
		public string? MyPrognosisLabel
		{
			get { return _myPrognosisLabel; }
			set { SetProperty(ref _myPrognosisLabel, value); }
		}

		private bool _isPrognosisDone;
		public bool IsPrognosisDone
		{
			get { return _isPrognosisDone; }
			set { SetProperty(ref _isPrognosisDone, value); }
		}

		private bool _isParticipant1Winner;
		public bool IsParticipant1Winner
		{
			get { return _isParticipant1Winner; }
			set { SetProperty(ref _isParticipant1Winner, value); }
		}

		private bool _isParticipant2Winner;
		public bool IsParticipant2Winner
		{
			get { return _isParticipant2Winner; }
			set { SetProperty(ref _isParticipant2Winner, value); }
		}

		private string? _groupName;
		public string? GroupName
		{
			get { return _groupName; }
			set { SetProperty(ref _groupName, value); }
		}

		private string? _groupColor;
		public string? GroupColor
		{
			get { return _groupColor; }
			set { SetProperty(ref _groupColor, value); }
		}

		private string? _participant1Name;
		public string? Participant1Name
		{
			get { return _participant1Name; }
			set { SetProperty(ref _participant1Name, value); }
		}

		private string? _participant1Image;
		public string? Participant1Image
		{
			get { return _participant1Image; }
			set { SetProperty(ref _participant1Image, value); }
		}

		private string? _participant2Image;
		public string? Participant2Image
		{
			get { return _participant2Image; }
			set { SetProperty(ref _participant2Image, value); }
		}

		private string? _participant2Name;
		public string? Participant2Name
		{
			get { return _participant2Name; }
			set { SetProperty(ref _participant2Name, value); }
		}

		private bool _isResultKnown;
		public bool IsResultKnown
		{
			get { return _isResultKnown; }
			// Unlike the other setters, this one raises the change notification on every
			// assignment, even when the value is the same.
			set
			{
				_isResultKnown = value;
				RaisePropertyChanged(() => IsResultKnown);
			}
		}

		private string? _prognosisNumberLabel;
		public string? PrognosisNumberLabel
		{
			get { return _prognosisNumberLabel; }
			set { SetProperty(ref _prognosisNumberLabel, value); }
		}

		private string? _headerLabel;
		public string? HeaderLabel
		{
			get { return _headerLabel; }
			set { SetProperty(ref _headerLabel, value); }
		}

		private string? _participantsLabel;
		public string? ParticipantsLabel
		{
			get { return _participantsLabel; }
			set { SetProperty(ref _participantsLabel, value); }
		}

		private string? _displayDateLabel;
		public string? DisplayDateLabel
		{
			get { return _displayDateLabel; }
			set { SetProperty(ref _displayDateLabel, value); }
		}

		private bool _isPrognosiesNotStartedLayoutVisible;
		public bool IsPrognosiesNotStartedLayoutVisible
		{
			get { return _isPrognosiesNotStartedLayoutVisible; }
			set { SetProperty(ref _isPrognosiesNotStartedLayoutVisible, value); }
		}

		private string? _matchStartsInLabel;
		public string? MatchStartsInLabel
		{
			get { return _matchStartsInLabel; }
			set { SetProperty(ref _matchStartsInLabel, value); }
		}

		private string? _prognosisesStartInLabel;
		public string? PrognosisesStartInLabel
		{
			get { return _prognosisesStartInLabel; }
			set { SetProperty(ref _prognosisesStartInLabel, value); }
		}

		private string? _matchOverLabel;
		public string? MatchOverLabel
		{
			get { return _matchOverLabel; }
			set { SetProperty(ref _matchOverLabel, value); }
		}

		private string? _scoreOnlyLabel;
		public string? ScoreOnlyLabel
		{
			get { return _scoreOnlyLabel; }
			set { SetProperty(ref _scoreOnlyLabel, value); }
		}

		private string? _timeLabel;
		public string? TimeLabel
		{
			get { return _timeLabel; }
			set { SetProperty(ref _timeLabel, value); }
		}

		private MatchPrognosisTypeSdo _prognosisType;
		public MatchPrognosisTypeSdo PrognosisType
		{
			get { return _prognosisType; }
			set { SetProperty(ref _prognosisType, value); }
		}

		private int? _participant1Score;
		public int? Participant1Score
		{
			get { return _participant1Score; }
			set
			{
				// ShouldDisplayWinnerOnPenaltiesLabel is computed from both scores, so each score
				// setter also raises its change.
				SetProperty(ref _participant1Score, value);
				RaisePropertyChanged(() => ShouldDisplayWinnerOnPenaltiesLabel);
			}
		}

		private int? _participant2Score;
		public int? Participant2Score
		{
			get { return _participant2Score; }
			set
			{
				SetProperty(ref _participant2Score, value);
				RaisePropertyChanged(() => ShouldDisplayWinnerOnPenaltiesLabel);
			}
		}

		/// <summary>
		/// Has no backing field and is recomputed on every read. It stays current only because both
		/// score setters notify it.
		/// </summary>
		public bool ShouldDisplayWinnerOnPenaltiesLabel
		{
			get { return GetShouldDisplayWinnerOnPenaltiesLabel(); }
		}

		/// <summary>
		/// Expects the post to carry a Match, a MatchGroup and at least two Participants, since
		/// these are read without null checks.
		/// </summary>
		public MatchPrognosisViewModel(PostSocMatchSdo post, Guid competitionId)
		{
			_competitionId = competitionId;

			Post = post;

			MatchId = Post.Match.MatchId;
			MatchEnded = post.IsMatchResultSet;

			UserPrognosisRight = post.IsMyPrognosisGood;
			UserSuccessLabel = (UserPrognosisRight) ? CompetitionStrings.TxtCongratsLabel : CompetitionStrings.TxtTooBadLabel;
			UserSuccessInfosLabel = (UserPrognosisRight) ? CompetitionStrings.TxtGoodPrognosisLabel : CompetitionStrings.TxtWrongPrognosisLabel;

			// The match counts as in progress once its UTC begin date has passed while no result
			// is set.
			IsMatchInProgress = !post.IsMatchResultSet && Post.Match.BeginDate <= DateTime.UtcNow;

			GroupName = Post.MatchGroup.Name;
			GroupColor = Post.MatchGroup.Color;

			// Only posts with two or three answer slots update the count; any other size leaves
			// PrognosisCount at 0 and hides it.
			if (post.PrognosisAnswers.Count == 3)
			{
				var answers = Post.PrognosisAnswers;
				 
				PrognosisCount = answers[0].Users + answers[1].Users + answers[2].Users;
				PrognosisCountVisibility = PrognosisCount > 0;
			}
			else if (post.PrognosisAnswers.Count == 2)
			{
				var answers = Post.PrognosisAnswers;
				PrognosisCount = answers[0].Users + answers[1].Users;
				PrognosisCountVisibility = PrognosisCount > 0;
			}

			Participant1Id = Post.Participants[0].Participant.PatId;
			Participant2Id = Post.Participants[1].Participant.PatId;
			
			Participant1Image = Post.Participants[0].Participant.Image;
			Participant1Name = Post.Participants[0].Participant.Name;
			Participant2Image = Post.Participants[1].Participant.Image;
			Participant2Name = Post.Participants[1].Participant.Name;
			Participant1ShortName = Post.Participants[0].Participant.ShortName;
			Participant2ShortName = Post.Participants[1].Participant.ShortName;

			IsParticipant1Winner = Post.Participants[0].IsWinner;
			IsParticipant2Winner = Post.Participants[1].IsWinner;

			ScoreLabel = post.GetScoreLabel();
			IsPrognosisDone = post.IsPrognosisDone;
			UserImage = ImageCdnService.Instance.GetMyProfileImage();
			// The pick is found by comparing the post's prognosis name with each participant name,
			// not by id.
			UserChoiceIsParticipant1 = (post.MyPrognosisName == Participant1Name);
			UserChoiceIsParticipant2 = (post.MyPrognosisName == Participant2Name);
			UserChoiceIsDraw = post.IsMyPrognosisDraw;

			PrognosisEndingInLabel = post.GetPrognosisEndingInLabel();

			// Server percentages are adjusted so that the shown values add up to 100, unless they
			// look like an even three-way split.
			if (post.PrognosisAnswers.Count == 3 && PrognosisCount > 0)
			{
				var drawPercent = post.PrognosisAnswers[1].Percent;
				var participant2Percent = post.PrognosisAnswers[2].Percent;
				var participant1Percent = post.PrognosisAnswers[0].Percent;

				// When one value is 33 and two values are equal, all three are shown as 33. For
				// example, 33, 33 and 34 display as 33, 33 and 33.
				if ((drawPercent == 33 || participant2Percent == 33 || participant1Percent == 33) && (drawPercent == participant2Percent || participant2Percent == participant1Percent || participant1Percent == drawPercent))
				{
					Participant1Percentage = 33;
					DrawPercentage = 33;
					Participant2Percentage = 33;
				}
				else
				{
					// The largest share takes whatever the other two leave. For example,
					// participant 1 at 20, draw at 30 and participant 2 at 49 display as 20, 30
					// and 50.
					var maxPercent = Math.Max(drawPercent, Math.Max(participant2Percent, participant1Percent));

					Participant1Percentage = participant1Percent == maxPercent ? 100 - participant2Percent - drawPercent : participant1Percent;
					DrawPercentage = drawPercent == maxPercent ? 100 - participant1Percent - participant2Percent : drawPercent;
					Participant2Percentage = participant2Percent == maxPercent ? 100 - participant1Percent - drawPercent : participant2Percent;
				}
			}
			else if (post.PrognosisAnswers.Count == 2 && PrognosisCount > 0)
			{
				var participant1Percent = post.PrognosisAnswers[0].Percent;
				var participant2Percent = post.PrognosisAnswers[1].Percent;

				// Here the smaller share is shown as 100 minus the larger one, and the larger one
				// stays. For example, 40 and 59 display as 41 and 59.
				var maxPercent = Math.Max(participant1Percent, participant2Percent);
				
				Participant1Percentage = participant2Percent == maxPercent ? 100 - participant2Percent : participant1Percent;
				Participant2Percentage = participant1Percent == maxPercent ? 100 - participant1Percent : participant2Percent;
			}
			else
			{
				Participant1Percentage = 0;
				DrawPercentage = 0;
				Participant2Percentage = 0;
			}

			// A pick can change only while the post is prognosticable and the UTC time is before
			// MaxPrognosisDate.
			CanChangePrognosis = post.IsPrognosticable && DateTime.UtcNow < post.MaxPrognosisDate;
			PrognosisNotEnabledYet = !post.IsPrognosticable && (Post.Match.MinPronoDate > DateTime.UtcNow);
			// Percentages show while picks are open or once the deadline has passed, and are
			// hidden when neither holds.
			PercentagesVisibility = CanChangePrognosis || DateTime.UtcNow > post.MaxPrognosisDate;

			PrognosisNumberLabel = post.GetPrognosisNumberLabel();
			HeaderLabel = post.GetPrognosisTileHeaderLabel();
			ParticipantsLabel = (Participant1Name + " - " + Participant2Name);


			// Begin date in local time as day/month and hour:minute.
			DisplayDateLabel = Post.Match.BeginDate.ToLocalTime().ToString("dd/MM - HH:mm");

			MatchStartsInLabel = post.GetMatchStartsInLabel();
			PrognosisesStartInLabel = post.GetPrognosisesStartInLabel();
			MatchOverLabel = post.GetMatchOverLabel();

			// True only when the match has not ended, is not in progress and picks are closed.
			MatchHasNotStarted = !MatchEnded && !IsMatchInProgress && !CanChangePrognosis;

			// A participant with no participation shows a score of 0.
			ScoreOnlyLabel = $"{Post.Participants[0].Participation?.Score ?? 0} - {Post.Participants[1].Participation?.Score ?? 0}";

			// "t" is the short time pattern of the current culture.
			TimeLabel = Post.Match.BeginDate.ToLocalTime().ToString("t");
			PrognosisType = Post.Match.PrognosisType;

			// Scores come from the stored pick, matched by participant id. They stay null when
			// there is no pick or no entry for that participant.
			Participant1Score = post.MyPrognosis?.FirstOrDefault(p => p.ParticipantId == Participant1Id)?.Score;
			Participant2Score = post.MyPrognosis?.FirstOrDefault(p => p.ParticipantId == Participant2Id)?.Score;

			// Lifted equality counts two null scores as equal, but IsPrognosisDone must also hold.
			PenaltyShootParticipant1 = (Participant1Score == Participant2Score && IsPrognosisDone && UserChoiceIsParticipant1);
			PenaltyShootParticipant2 = (Participant1Score == Participant2Score && IsPrognosisDone && UserChoiceIsParticipant2);
		}

		/// <summary>
		/// Returns false for FootballTournament competitions and when neither score is set.
		/// Otherwise it returns true only when both scores are equal, so a single null score gives
		/// false.
		/// </summary>
		private bool GetShouldDisplayWinnerOnPenaltiesLabel()
		{
			if (EltariaApp.Instance.CurrentCompanyParameters.CompetitionType == CompetitionTypeSdo.FootballTournament || EltariaApp.Instance.CurrentCompanyParameters.CompetitionType == CompetitionTypeSdo.FootballTournament)
			{
				return false;
			}

			if (Participant1Score == null && Participant2Score == null)
			{
				return false;
			}

			return Participant1Score == Participant2Score;
		}

		/// <summary>
		/// Every read builds a new command around DoPrognostic.
		/// </summary>
		public IMvxAsyncCommand<PrognosticateParameters> PrognosticateCommand
		{
			get { return new MvxAsyncCommand<PrognosticateParameters>(DoPrognostic); }
		}

		/// <summary>
		/// Applies a pick. It updates the local counts, flags and percentages, stores the pick in
		/// Post, and then, unless the pick contradicts its own scores, notifies listeners and sends
		/// the request. Errors go to ManageViewModelException.
		/// </summary>
		private async Task DoPrognostic(PrognosticateParameters parameters)
		{
			try
			{
				// Returns without any change once picks are closed.
				if (!CanChangePrognosis)
				{
					return;
				}

				// An earlier pick is first removed from the counts and percentages, so the same
				// user is not counted twice.
				if (Post.MyPrognosis != null && Post.MyPrognosis.Any())
				{
					DoChangePrognosis(parameters);
				}

				List<PrognosticAnswerSdo>? answers = new List<PrognosticAnswerSdo>();

				if (Post.Match.PrognosisType == MatchPrognosisTypeSdo.ExactThreeWay)
				{
					answers.Add(new PrognosticAnswerSdo());
					answers.Add(new PrognosticAnswerSdo());
					answers.Add(new PrognosticAnswerSdo());
				}
				else if (Post.Match.PrognosisType == MatchPrognosisTypeSdo.TwoWay)
				{
					answers.Add(new PrognosticAnswerSdo());
					answers.Add(new PrognosticAnswerSdo());
				}

				// The total is recounted from the answers DoChangePrognosis may just have
				// adjusted, so the vote it removed is not in the sum.
				var totalUsers = 0;
				if (Post.Match.PrognosisType == MatchPrognosisTypeSdo.ExactThreeWay)
				{
					answers = Post.PrognosisAnswers;
					totalUsers = answers[0].Users + answers[1].Users + answers[2].Users;
				}
				else if (Post.Match.PrognosisType == MatchPrognosisTypeSdo.TwoWay)
				{
					answers = Post.PrognosisAnswers;
					totalUsers = answers[0].Users + answers[1].Users;
				}

				PrognosticSdo? prognosis = new PrognosticSdo();
				PrognosticSdo? prognosisOpponent = new PrognosticSdo();
				// Adds the vote being placed now, before percentages are recomputed.
				totalUsers += 1;

				UserChoiceIsParticipant1 = false;
				UserChoiceIsDraw = false;
				UserChoiceIsParticipant2 = false;

				// No participant id means a draw pick, which goes into slot 1, the draw slot of a
				// three-way match.
				if (!parameters.ParticipantId.HasValue)
				{
					answers[1].Users += 1;
					prognosis.Type = MatchResultTypeSdo.Draw;

					UserChoiceIsDraw = true;
					SetPercentages(answers, totalUsers);
				}
				else
				{
					prognosis.Type = MatchResultTypeSdo.Participant;
					prognosis.ParticipantId = parameters.ParticipantId;

					// The chosen participant keeps its score, and the opponent is recorded as a
					// Loss with its own score. A missing score becomes 0.
					if (parameters.ParticipantId == Participant1Id)
					{
						prognosisOpponent.ParticipantId = Participant2Id;
						prognosisOpponent.Score = Participant2Score ?? 0;
						prognosisOpponent.Type = MatchResultTypeSdo.Loss;

						prognosis.Score = Participant1Score ?? 0;

						answers[0].Users += 1;

						UserChoiceIsParticipant1 = true;

						SetPercentages(answers, totalUsers);
					}
					else if (parameters.ParticipantId == Participant2Id)
					{
						// Participant 2 sits in slot 1 for two-way matches and in slot 2 for
						// three-way ones.
						if (Post.Match.PrognosisType == MatchPrognosisTypeSdo.TwoWay)
						{
							answers[1].Users += 1;
						}
						else if (Post.Match.PrognosisType == MatchPrognosisTypeSdo.ExactThreeWay)
						{
							answers[2].Users += 1;
						}

						prognosisOpponent.ParticipantId = Participant1Id;
						prognosisOpponent.Score = Participant1Score ?? 0;
						prognosisOpponent.Type = MatchResultTypeSdo.Loss;

						prognosis.Score = Participant2Score ?? 0;

						UserChoiceIsParticipant2 = true;

						SetPercentages(answers, totalUsers);
					}
				}

				// A three-way pick sends only the chosen result. A two-way pick also sends the
				// opponent's Loss entry.
				var myPrognosis = new List<PrognosticSdo>();

				if (Post.Match.PrognosisType == MatchPrognosisTypeSdo.ExactThreeWay)
				{
					myPrognosis.Add(prognosis);
				}
				else if (Post.Match.PrognosisType == MatchPrognosisTypeSdo.TwoWay)
				{
					myPrognosis.Add(prognosis);
					myPrognosis.Add(prognosisOpponent);
				}

				Post.MyPrognosis = myPrognosis;

				Post.PrognosisAnswers = answers;
				PrognosisNumberLabel = Post.GetPrognosisNumberLabel();


				// Null scores become 0, so the penalty flags and the check below compare numbers.
				IsPrognosisDone = true;
				Participant2Score = Participant2Score ?? 0;
				Participant1Score = Participant1Score ?? 0;

				// This recomputation does not require IsPrognosisDone, because it was just set to
				// true.
				PenaltyShootParticipant1 = (Participant1Score == Participant2Score && UserChoiceIsParticipant1);
				PenaltyShootParticipant2 = (Participant1Score == Participant2Score && UserChoiceIsParticipant2);

				// A participant pick whose score is below the opponent's keeps the local changes
				// above but is neither published nor sent.
				if (((UserChoiceIsParticipant1 && Participant1Score < Participant2Score) || (UserChoiceIsParticipant2 && Participant2Score < Participant1Score)))
				{
					return;
				}

				// Listeners receive a fresh view model built from the updated post, not this
				// instance.
				EltariaMvxMessenger.Instance.Publish(new MatchUpdatedMessage(this) { UpdatedMatch = new MatchPrognosisViewModel(Post, _competitionId) });

				var result = await CompetitionForecastService.Instance.PrognosticateAsync(MatchId, new PrognosticateRequestPcl
				{
					Prognostics = myPrognosis
				});

				// Only a successful response clears the cached matches of this competition.
				if (result != null && result.Success)
				{
					await CompetitionService.Instance.ClearMatchesCache(CancellationToken, _competitionId);
                }
			}
			catch (Exception ex)
			{
				ManageViewModelException(ex);
			}
		}

		/// <summary>
		/// Sets the displayed percentages from user counts with integer division and writes them
		/// back into each answer's Percent. A total of 0 sets every percentage to 0 and leaves the
		/// answers unchanged.
		/// </summary>
		private void SetPercentages(List<PrognosticAnswerSdo>? answers, int totalUsers)
		{
			try
			{
				if (Post.Match.PrognosisType == MatchPrognosisTypeSdo.TwoWay)
				{
					if (totalUsers == 0)
					{
						Participant1Percentage = 0;
						Participant2Percentage = 0;
					}
					else
					{
						// Two-way example: 1 and 2 users of 3 give 33 and 66. Participant 1 is
						// then shown as 100 − 66 = 34, and participant 2 stays at 66.
						var participant1Percent = answers[0].Users * 100 / totalUsers;
						var participant2Percent = answers[1].Users * 100 / totalUsers;

						var maxPercent = Math.Max(participant1Percent, participant2Percent);

						Participant1Percentage = participant2Percent == maxPercent ? 100 - participant2Percent : participant1Percent;
						Participant2Percentage = participant1Percent == maxPercent ? 100 - participant1Percent : participant2Percent;

						answers[0].Percent = Participant1Percentage;
						answers[1].Percent = Participant2Percentage;
					}
				}
				else if (Post.Match.PrognosisType == MatchPrognosisTypeSdo.ExactThreeWay)
				{
					if (totalUsers == 0)
					{
						Participant1Percentage = 0;
						DrawPercentage = 0;
						Participant2Percentage = 0;
					}
					else
					{
						var drawPercent = answers[1].Users * 100 / totalUsers;
						var participant2Percent = answers[2].Users * 100 / totalUsers;
						var participant1Percent = answers[0].Users * 100 / totalUsers;

						// An exact three-way tie keeps the truncated values. For example, 1 user
						// each of 3 gives 33, 33 and 33.
						if (drawPercent == participant2Percent && participant2Percent == participant1Percent)
						{
							Participant1Percentage = participant1Percent;
							DrawPercentage = drawPercent;
							Participant2Percentage = participant2Percent;
						}
						else
						{
							// Otherwise the largest share takes the remainder. For example, 1, 2
							// and 4 users of 7 give 14, 28 and 57, and the largest becomes 100 −
							// 14 − 28 = 58.
							var maxPercent = Math.Max(drawPercent, Math.Max(participant2Percent, participant1Percent));

							Participant1Percentage = participant1Percent == maxPercent ? 100 - participant2Percent - drawPercent : participant1Percent;
							DrawPercentage = drawPercent == maxPercent ? 100 - participant1Percent - participant2Percent : drawPercent;
							Participant2Percentage = participant2Percent == maxPercent ? 100 - participant1Percent - drawPercent : participant2Percent;
						}

						answers[0].Percent = Participant1Percentage;
						answers[1].Percent = DrawPercentage;
						answers[2].Percent = Participant2Percentage;
					}
				}
			}
			catch (Exception ex)
			{
				ManageViewModelException(ex);
			}
		}

		/// <summary>
		/// Removes the user's earlier vote from Post.PrognosisAnswers, recomputes percentages and
		/// clears IsPrognosisDone. DoPrognostic then adds the new vote.
		/// </summary>
		private void DoChangePrognosis(PrognosticateParameters parameters)
		{
			try
			{
				var totalUsers = 0;
				// This three-slot list is replaced by the post's answers for both known prognosis
				// types.
				var answers = new List<PrognosticAnswerSdo>
				{
					new PrognosticAnswerSdo(),
					new PrognosticAnswerSdo(),
					new PrognosticAnswerSdo(),
				};

				if (Post.Match.PrognosisType == MatchPrognosisTypeSdo.ExactThreeWay)
				{
					answers = Post.PrognosisAnswers;
					totalUsers = answers[0].Users + answers[1].Users + answers[2].Users;
				}
				else if (Post.Match.PrognosisType == MatchPrognosisTypeSdo.TwoWay)
				{
					answers = Post.PrognosisAnswers;
					totalUsers = answers[0].Users + answers[1].Users;
				}

				// One vote is about to be removed, so the total drops by one.
				totalUsers -= 1;

				// For three-way matches, the slot to decrement comes from the stored pick's type
				// and participant id. Each decrement stops at 0.
				if (Post.Match.PrognosisType == MatchPrognosisTypeSdo.ExactThreeWay)
				{
					var type = Post.MyPrognosis[0]?.Type;
					if (type != null)
					{
						switch (type)
						{
							case MatchResultTypeSdo.Participant:

								if (Post.MyPrognosis[0].ParticipantId == Participant1Id)
								{
									answers[0].Users = answers[0].Users > 0 ? answers[0].Users - 1 : 0;
								}
								else if (Post.MyPrognosis[0].ParticipantId == Participant2Id)
								{
									answers[2].Users = answers[2].Users > 0 ? answers[2].Users - 1 : 0;
								}

								break;
							case MatchResultTypeSdo.Draw:
								answers[1].Users = answers[1].Users > 0 ? answers[1].Users - 1 : 0;
								break;
						}
					}
				}
				else
				{
					// For two-way matches, the slot comes from the current
					// UserChoiceIsParticipant1 flag, and any other choice decrements slot 1.
					if (UserChoiceIsParticipant1)
					{
						answers[0].Users = answers[0].Users > 0 ? answers[0].Users - 1 : 0;
					}
					else
					{
						answers[1].Users = answers[1].Users > 0 ? answers[1].Users - 1 : 0;
					}
				}

				// Falls back to participant 2 when participant 1 is not the pick, including after
				// a draw.
				var lastParticipantChoice = UserChoiceIsParticipant1 ? Participant1Id : Participant2Id;

				// A manual switch to the other participant resets both scores to 0. A switch made
				// by SetScore keeps the scores that caused it.
				if (parameters.ParticipantId.HasValue && (lastParticipantChoice != parameters.ParticipantId) && (parameters.WasAutoChangedFromScore == false))
				{
					Participant1Score = 0;
					Participant2Score = 0;
				}

				SetPercentages(answers, totalUsers);
				Post.PrognosisAnswers = answers;
				IsPrognosisDone = false;
			}
			catch (Exception ex)
			{
				ManageViewModelException(ex);
			}
		}

		public IMvxAsyncCommand ShowDetailCommand
		{
			get { return new MvxAsyncCommand(DoShowDetail); }
		}

		/// <summary>
		/// Opens the match detail page with this post and the competition id.
		/// </summary>
		private Task DoShowDetail()
		{
			return ((IMvxNavigationService)NavigationService.Instance).Navigate<CompetitionMatchDetailViewModel, CompetitionMatchDetailViewModel.Navigation>(new CompetitionMatchDetailViewModel.Navigation()
			{
				Match = Post,
				CompetitionId = _competitionId
			});
		}

		/// <summary>
		/// Stores the new score, works out the pick and places it through DoPrognostic. The pick
		/// starts as the current participant (participant 2 unless participant 1 is picked), and a
		/// strictly higher score overrides it. For example, with participant 2 at 1, setting
		/// participant 1 to 2 picks participant 1, while equal scores keep the current pick.
		/// </summary>
		public Task SetScore(int score, Guid participant)
		{
			var participantId = UserChoiceIsParticipant1 ? Participant1Id : Participant2Id;

			if (participant == Participant1Id)
			{
				Participant1Score = score;
			}
			else
			{
				Participant2Score = score;
			}

			// If the stored score is null, the lifted comparison is false, so a null score never
			// wins.
			if (Participant1Score > (Participant2Score ?? 0))
			{
				participantId = Participant1Id;
			}

			if (Participant2Score > (Participant1Score ?? 0))
			{
				participantId = Participant2Id;
			}

			// WasAutoChangedFromScore tells DoChangePrognosis not to zero the scores that were
			// just entered.
			return DoPrognostic(new PrognosticateParameters()
			{
				ParticipantId = participantId,
				WasAutoChangedFromScore = true
			});
		}

		public IMvxAsyncCommand ShowParticipant1ScorePickerCommand
		{
			get { return new MvxAsyncCommand(DoShowParticipant1ScorePicker); }
		}

		public IMvxAsyncCommand ShowParticipant2ScorePickerCommand
		{
			get { return new MvxAsyncCommand(DoShowParticipant2ScorePicker); }
		}

		private async Task DoShowParticipant1ScorePicker()
		{
			await DoShowScorePicker(Participant1Id);
		}

		private async Task DoShowParticipant2ScorePicker()
		{
			await DoShowScorePicker(Participant2Id);
		}

		/// <summary>
		/// Shows a score picker for one participant, applies the chosen score and then updates the
		/// validity flag of the picked side. Errors go to ManageViewModelException.
		/// </summary>
		private async Task DoShowScorePicker(Guid participantId)
		{
			try
			{
				var list = GetScoreChoicesList();

				var result = await NavigationService.Instance.Navigate<GenericPickerViewModel, GenericPickerViewModel.Navigation, object>(new GenericPickerViewModel.Navigation(list));
				// A picker closed without a choice gives no int, and the scores and pick stay as they are.
				if (result is not int score)
				{
					return;
				}

				await SetScore(score, participantId);

				// Only the side that is the pick is checked. A score below the opponent's marks it
				// invalid, which matches the case where DoPrognostic does not send the pick.
				if ((Participant2Score != null || Participant1Score != null) && UserChoiceIsParticipant1)
				{
					IsScore1Valid = !(Participant1Score < Participant2Score && Participant1Score != null && Participant2Score != null);
				}
				else if ((Participant2Score != null || Participant1Score != null) && UserChoiceIsParticipant2)
				{
					IsScore2Valid = !(Participant2Score < Participant1Score && Participant1Score != null && Participant2Score != null);
				}
			}
			catch (Exception ex)
			{
				ManageViewModelException(ex);
			}
		}

		/// <summary>
		/// FootballTournament competitions offer 0 to 99 without 1, 2 and 4. All others offer 0 to
		/// 9. Each item shows the number as text and carries it as the value.
		/// </summary>
		private List<GenericPickerItemViewModel> GetScoreChoicesList()
		{
			if (EltariaApp.Instance.CurrentCompanyParameters.CompetitionType == CompetitionTypeSdo.FootballTournament || EltariaApp.Instance.CurrentCompanyParameters.CompetitionType == CompetitionTypeSdo.FootballTournament)
			{
				var listToExclude = new List<int>()
				{
					1,
					2,
					4,
				};

				var numbers = Enumerable.Range(0, 100).ToArray().Except(listToExclude);
				var list = numbers.Select(i => new GenericPickerItemViewModel(i.ToString(), i)).ToList();
				return list;
			}
			else
			{
				var numbers = Enumerable.Range(0, 10).ToArray();
				var list = numbers.Select(i => new GenericPickerItemViewModel(i.ToString(), i)).ToList();
				return list;
			}
		}
	}
}
