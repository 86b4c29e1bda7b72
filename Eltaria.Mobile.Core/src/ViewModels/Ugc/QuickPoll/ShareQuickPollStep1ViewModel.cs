/*
 * Backs the first step of sharing a quick poll: the question, the answer list, the rule for how
 * many answers a voter may pick, the begin and end dates, and the channel and category choices.
 * InitializeLogic loads the stored draft or starts a new one, then fills in defaults. It sets the
 * end date from company archiving settings and, when the navigation parameter carries a failed
 * publication, refills everything from that payload. Most setters copy their value into the shared
 * _currentUgcDraftModel and save it on a background task, so that model must exist before they
 * run. ShowNextStep saves the draft, checks the publishing limit and moderation, deletes the draft
 * and calls Submit. Submit drops blank answers, builds a UserPollCreationSdo, stores and publishes
 * it, then navigates away.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using MvvmCross.Commands;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;
using Eltaria.DataObject;
using Eltaria.DataObject.Content;
using Eltaria.DataObject.Content.UserContent;
using Eltaria.DataObject.PrivacySettings;
using Eltaria.DataObject.WebAPI.ApiResponses.User.Content;
using Eltaria.Mobile.Client.Clients.ExceptionHandling;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.Helpers;
using Eltaria.Mobile.Common.Models.Cache;
using Eltaria.Mobile.Common.Models.ToastMessaging;
using Eltaria.Mobile.Core.Helpers;
using Eltaria.Mobile.Core.Messenging;
using Eltaria.Mobile.Core.Messenging.ShareUgc;
using Eltaria.Mobile.Core.Services.ContentServices;
using Eltaria.Mobile.Core.Services.Context;
using Eltaria.Mobile.Core.Services.Navigation;
using Eltaria.Mobile.Core.Services.Notifications;
using Eltaria.Mobile.Core.Services.Profiles;
using Eltaria.Mobile.Core.Services.Resilience;
using Eltaria.Mobile.Core.Services.Ugc;
using Eltaria.Mobile.Core.Services.Users;
using Eltaria.Mobile.Core.ViewModels.Base;
using Eltaria.Mobile.Core.ViewModels.FailedUGCs;
using Eltaria.Mobile.EmbeddedResources;
using static Eltaria.Mobile.EmbeddedResources.Ugc;
using Eltaria.Search.Models.Mobile.Ugc;

namespace Eltaria.Mobile.Core.ViewModels.Ugc.QuickPoll
{
	public class ShareQuickPollStep1ViewModel : BaseViewModel<ShareQuickPollStep1ViewModel.Navigation>
	{
		/// <summary>
		/// Shared draft. It is null until InitializeLogic assigns it, and the RuleChoosed,
		/// AuthorizedAnswers, AuthorizedAnswersSecondary and Question setters write into it without
		/// a null check.
		/// </summary>
		public UgcQuickPollDraftModel _currentUgcDraftModel;
		/// <summary>
		/// Kept in step with AuthorizedAnswers by int.TryParse in that setter, and TryParse writes
		/// 0 when the text is not a number.
		/// </summary>
		public int AuthorizedAnswersNumber = 1;
		public int AuthorizedAnswersNumberSecondary;
		/// <summary>
		/// Index of RuleChoosed in Rules, or -1 when List.IndexOf finds no equal item. It is still
		/// 0 on first load, so the default rule is Rules[0].
		/// </summary>
		public int IndexSelectedRules;

		private List<QuickPollRuleViewModel> _rules;
		private bool _isBetweenRangeVisible;
		private QuickPollRuleViewModel _ruleChoosed;
		private string _authorizedAnswers;
		private string _authorizedAnswersSecondary;
		private ObservableCollection<QuickPollAnswerViewModel> _answers;
		private string _question;
		private string _userProfileImageUrl;
		private string _userProfileName;
		private DateTime _beginDate;
		private DateTime _endDate;
		private SuggestChannelsViewModel _suggestChannelsViewModel;
		private SuggestCategoriesViewModel _suggestCategoriesViewModel;
		private bool _ugcModerationEnabled;
		/// <summary>
		/// Count of answers whose trimmed name is not empty. In this class it is recounted only
		/// when the Answers setter runs, and CanSend needs it to be at least 2.
		/// </summary>
		private int numberOfAnswerValid = 0;

		public override async Task Initialize()
		{
			await InitializeLogic();
		}

		public override void ViewAppeared()
		{
			DoViewAppeared();
		}

		public override void ViewDestroy(bool viewFinishing = true)
		{
			// Detaches the channel handler before base teardown so the child view model no longer
			// calls back into this instance.
			DoViewDestroy();
			base.ViewDestroy(viewFinishing);
		}

		#region commands

		public IMvxCommand ResetEndDateCommand
		{
			// Each command getter builds a new command instance on every access.
			get { return new MvxCommand(ResetEndDate); }
		}

		public IMvxAsyncCommand ShowBeginDateTimePickerCommand
		{
			get
			{
				return new MvxAsyncCommand(ShowBeginDateTimePicker);
			}
		}

		public IMvxAsyncCommand ShowEndDateTimePickerCommand
		{
			get
			{
				return new MvxAsyncCommand(ShowEndDateTimePicker);
			}
		}

		public IMvxAsyncCommand ShowNextStepCommand
		{
			get { return new MvxAsyncCommand(ShowNextStep); }
		}

		public IMvxCommand AddAnAnswerCommand
		{
			get { return new MvxCommand(AddAnAnswer); }
		}

		public IMvxCommand RemoveAnAnswerCommand
		{
			get { return new MvxCommand<QuickPollAnswerViewModel>(RemoveAnAnswer); }
		}

		#endregion

		#region properties

		public string EndDateLabel
		{
			// A default (MinValue) EndDate means "no end date" and shows "..."; "g" is the
			// culture's short date plus short time.
			get
			{
				return EndDate != default(DateTime)
					? string.Format(WriteContentStrings.TxtUgcEndDateLabel, EndDate.ToString("g"))
					: string.Format(WriteContentStrings.TxtUgcEndDateLabel, "...");
			}
		}

		public string OnlyEndDateLabel
		{
			get => EndDate != default(DateTime) ? EndDate.ToString("g") : "...";
		}

		public string BeginDateLabel
		{
			get
			{
				return BeginDate != default(DateTime)
					? string.Format(WriteContentStrings.TxtUgcBeginDateLabel, BeginDate.ToString("g"))
					: string.Format(WriteContentStrings.TxtUgcBeginDateLabel, "...");
			}
		}

		public string OnlyBeginDateLabel
		{
			get => BeginDate != default(DateTime) ? BeginDate.ToString("g") : "...";
		}

		public bool CanSend
		{
			// All conditions must hold. For example, with a question, valid dates, channels that
			// allow sending, AuthorizedAnswersNumber 1 and answers "Yes", " ", "No", the valid
			// count is 2 and the result is true.
			get
			{
				return SuggestCategoriesViewModel != null &&
				       SuggestChannelsViewModel != null &&
				       SuggestChannelsViewModel.CanSend &&
				       UgcHelper.StartAndEndDateValid(BeginDate, EndDate) &&
				       !string.IsNullOrEmpty(Question) &&
				       Answers.Any() &&
				       AuthorizedAnswersNumber >= 1 &&
				       !(numberOfAnswerValid < 2);

			}
		}

		public List<QuickPollRuleViewModel> Rules
		{
			get { return _rules; }
			set { SetProperty(ref _rules, value); }
		}

		public bool IsBetweenRangeVisible
		{
			get { return _isBetweenRangeVisible; }
			set { SetProperty(ref _isBetweenRangeVisible, value); }
		}

		public QuickPollRuleViewModel RuleChoosed
		{
			get { return _ruleChoosed; }
			// Rules must already be set, because IndexOf is called on it. The draft save runs on
			// the thread pool and is not awaited.
			set
			{
				_ruleChoosed = value;
				IndexSelectedRules = Rules.IndexOf(_ruleChoosed);

				RaisePropertyChanged(() => RuleChoosed);
				RaisePropertyChanged(() => CanSend);

				_currentUgcDraftModel.RuleChoice = RuleChoosed;
				Task.Run(async () =>
				{
					await UgcService.Instance.SaveAutoDraftQuickPoll(_currentUgcDraftModel);
				});

				// Only the Between rule shows the second bound of the range.
				IsBetweenRangeVisible =
					RuleChoosed.ChoiceType == PollAnswerChoiceTypeSdo.Between;
			}
		}

		public string AuthorizedAnswers
		{
			get { return _authorizedAnswers; }
			// An empty or null value is ignored and nothing changes. Otherwise the value is
			// clamped to the answer count. For example, with 3 answers, "5" becomes "2", "0" or
			// non-numeric text becomes "1", and "2" stays "2".
			private set
			{
				if (!string.IsNullOrEmpty(value))
				{
					//This code delimits the number of possible values and ensures that they do not exceed the length of the answers array
					if (Answers != null && Answers.Any())
					{
						int.TryParse(value, out var typedCount);
						if (typedCount == 0)
						{
							_authorizedAnswers = "1";
						}
						else
						{
							_authorizedAnswers = typedCount >= Answers.Count ? (Answers.Count - 1).ToString() : value;
						}

					}
					else
					{
						// With no answers loaded the typed value is kept unclamped.
						_authorizedAnswers = value;
					}

					RaisePropertyChanged(() => AuthorizedAnswers);
					int.TryParse(_authorizedAnswers, out AuthorizedAnswersNumber);
					RaisePropertyChanged(() => CanSend);

					_currentUgcDraftModel.AuthorizedAnswersNumber = AuthorizedAnswersNumber;
					Task.Run(async () =>
					{
						await UgcService.Instance.SaveAutoDraftQuickPoll(_currentUgcDraftModel);
					});

					// Reassigning the secondary value to itself reapplies its clamp against the
					// new AuthorizedAnswersNumber; it is a no-op while that text is still null or
					// empty.
					AuthorizedAnswersSecondary = AuthorizedAnswersSecondary;
				}
			}
		}

		public string AuthorizedAnswersSecondary
		{
			get { return _authorizedAnswersSecondary; }
			// Clamps the upper bound of a Between range. With 4 answers and a primary of 2, "3" is
			// kept, while "2", "6" and non-numeric text (parsed as 0) all become "4".
			private set
			{
				if (!string.IsNullOrEmpty(value))
				{
					int.TryParse(value, out var typedCount);
					_authorizedAnswersSecondary = typedCount > Answers.Count || typedCount <= AuthorizedAnswersNumber
						? Answers.Count.ToString()
						: value;

					RaisePropertyChanged(() => AuthorizedAnswersSecondary);
					int.TryParse(_authorizedAnswersSecondary, out AuthorizedAnswersNumberSecondary);

					_currentUgcDraftModel.AuthorizedAnswersNumberSecondary = AuthorizedAnswersNumberSecondary;
					Task.Run(async () =>
					{
						await UgcService.Instance.SaveAutoDraftQuickPoll(_currentUgcDraftModel);
					});
				}
			}
		}

		public ObservableCollection<QuickPollAnswerViewModel> Answers
		{
			get { return _answers; }
			// Replacing the collection recounts valid answers, which also raises CanSend, before
			// announcing Answers.
			private set
			{
				_answers = value;
				UpdateAnswersList();
				RaisePropertyChanged(() => Answers);
			}
		}

		public string Question
		{
			get { return _question; }
			// Only a real change is stored. On iOS, text equal to the placeholder counts as no
			// question: the field becomes null without saving the draft or raising change events.
			set
			{
				if (_question != value)
				{
					if (value == WriteContentStrings.TxtQuestionPlaceholder && EltariaApp.Instance.CurrentDevice.IsIos)
					{
						_question = null;
					}
					else
					{
						_question = value;
						_currentUgcDraftModel.Question = _question;
						Task.Run(async () =>
						{
							await UgcService.Instance.SaveAutoDraftQuickPoll(_currentUgcDraftModel);
						});
						RaisePropertyChanged(() => Question);
						RaisePropertyChanged(() => CanSend);
					}
				}

			}
		}

		public string UserProfileImageUrl
		{
			get { return _userProfileImageUrl; }
			set { SetProperty(ref _userProfileImageUrl, value); }
		}

		public string UserProfileName
		{
			get { return _userProfileName; }
			set { SetProperty(ref _userProfileName, value); }
		}

		public DateTime BeginDate
		{
			get { return _beginDate; }
			// Label and CanSend changes are raised even when SetProperty saw no change.
			set
			{
				SetProperty(ref _beginDate, value);
				RaisePropertyChanged(() => BeginDateLabel);
				RaisePropertyChanged(() => CanSend);
				RaisePropertyChanged(() => OnlyBeginDateLabel);
			}
		}

		public DateTime EndDate
		{
			get { return _endDate; }
			set
			{
				SetProperty(ref _endDate, value);
				RaisePropertyChanged(() => EndDateLabel);
				RaisePropertyChanged(() => CanSend);
				RaisePropertyChanged(() => OnlyEndDateLabel);
			}
		}

		public SuggestChannelsViewModel SuggestChannelsViewModel
		{
			get { return _suggestChannelsViewModel; }
			set { SetProperty(ref _suggestChannelsViewModel, value); }
		}

		public SuggestCategoriesViewModel SuggestCategoriesViewModel
		{
			get { return _suggestCategoriesViewModel; }
			set { SetProperty(ref _suggestCategoriesViewModel, value); }
		}

		public bool UgcModerationEnabled
		{
			get { return _ugcModerationEnabled; }
			set { SetProperty(ref _ugcModerationEnabled, value); }
		}

		#endregion

		public Navigation Nav { get; set; }

		/// <summary>
		/// MvvmCross calls Prepare before Initialize, so Answers is an empty collection rather than
		/// null while the draft loads.
		/// </summary>
		protected override void PrepareImpl(Navigation parameter)
		{
			Nav = parameter;
			Answers = new ObservableCollection<QuickPollAnswerViewModel>();
		}

		/// <summary>
		/// The order of steps matters. The draft comes first because setters write into it. Rules
		/// comes before RuleChoosed. Answers comes before both answer-number setters so their
		/// clamps use the loaded count. The secondary value is set before the primary, whose setter
		/// then reapplies the secondary clamp.
		/// </summary>
		public async Task InitializeLogic()
		{
			try
			{
				//Load draft 
				var draft = await UgcService.Instance.LoadCurrentDraftQuickPoll();
				// From here on the draft is never null, so the later null checks on it always
				// pass.
				_currentUgcDraftModel = draft ?? new UgcQuickPollDraftModel();

				BeginDate = DateTime.Now;

				var rules = new List<QuickPollRuleViewModel>()
				{
					new QuickPollRuleViewModel(WriteContentStrings.TxtUgcQuickPollPreciselyTitle,
						PollAnswerChoiceTypeSdo.Exactly),
					new QuickPollRuleViewModel(WriteContentStrings.TxtUgcQuickPollAtLeastyTitle,
						PollAnswerChoiceTypeSdo.AtLeast),
					new QuickPollRuleViewModel(WriteContentStrings.TxtUgcQuickPollAtMostTitle,
						PollAnswerChoiceTypeSdo.AtMost),
					new QuickPollRuleViewModel(WriteContentStrings.TxtUgcQuickPollBetweenTitle,
						PollAnswerChoiceTypeSdo.Between)
				};
				Rules = rules;

				//Manage answers
				if (_currentUgcDraftModel != null && _currentUgcDraftModel.Answers != null &&
					_currentUgcDraftModel.Answers.Any())
				{
					// The draft's own collection instance is reused, so later edits to Answers
					// also change the draft's list.
					Answers = _currentUgcDraftModel.Answers;
				}
				else
				{
					// A new poll starts with two blank answers with ids 0 and 1.
					Answers = new ObservableCollection<QuickPollAnswerViewModel>()
					{
						new QuickPollAnswerViewModel(0, string.Empty),
						new QuickPollAnswerViewModel(1, string.Empty)
					};
				}

				//Manage question
				if (_currentUgcDraftModel != null && !string.IsNullOrEmpty(_currentUgcDraftModel.Question))
				{
					Question = _currentUgcDraftModel.Question;
				}

				if (_currentUgcDraftModel != null && _currentUgcDraftModel.RuleChoice != null)
				{
					//Manage rule choice
					RuleChoosed = _currentUgcDraftModel.RuleChoice;

					// A stored Between upper bound above 1 is restored. Otherwise the bound
					// defaults to the answer count, and both paths pass through the setter's
					// clamp.
					if (RuleChoosed.ChoiceType == PollAnswerChoiceTypeSdo.Between &&
						_currentUgcDraftModel.AuthorizedAnswersNumberSecondary > 1)
					{
						AuthorizedAnswersSecondary = _currentUgcDraftModel.AuthorizedAnswersNumberSecondary.ToString();
					}
					else
					{
						AuthorizedAnswersSecondary = Answers.Count.ToString();
					}
				}
				else
				{
					//Set default value
					RuleChoosed = Rules[IndexSelectedRules];
					AuthorizedAnswersSecondary = Answers.Count.ToString();
				}

				//Get authorized answer number
				if (_currentUgcDraftModel != null && _currentUgcDraftModel.AuthorizedAnswersNumber > 1)
				{
					AuthorizedAnswers = _currentUgcDraftModel.AuthorizedAnswersNumber.ToString();
				}
				else
				{
					//Set default value
					AuthorizedAnswers = 1.ToString();
				}

				var isUserPostArchivingEnabled =
					await ApplicationContextService.Instance.GetCompanyPrivacyBoolSetting(PrivacySettingNameSdo
						.IsUserPostArchivingEnabled);

				var publicUserPostDefaultDurationDays =
					await ApplicationContextService.Instance.GetCompanyPrivacyIntSetting(PrivacySettingNameSdo
						.UserPostArchivingRetentionPeriod);

				// With archiving on and a retention period of, say, 30 days, the end date becomes
				// now plus 30 days. In every other case it is MinValue, which Submit sends as no
				// end date.
				if (isUserPostArchivingEnabled)
				{
					if (publicUserPostDefaultDurationDays != null)
					{
						EndDate = BeginDate.AddDays(publicUserPostDefaultDurationDays.Value);
					}
					else
					{
						EndDate = DateTime.MinValue;
					}
				}
				else
				{
					EndDate = DateTime.MinValue;
				}

				// API-only request; when it returns null, UgcModerationEnabled keeps its false
				// default.
				var infos = await UserService.Instance.GetCreateContentInfos(CancellationToken,
					GetRequestReturnMode.ApiOnly);
				if (infos != null)
				{
					UgcModerationEnabled = infos.UgcModerationEnabled;
				}

				SuggestChannelsViewModel =
					new SuggestChannelsViewModel(CreateContentUgcTypeSdo.Poll, _currentUgcDraftModel);
				SuggestCategoriesViewModel =
					new SuggestCategoriesViewModel(CreateContentUgcTypeSdo.Poll, _currentUgcDraftModel);

				// Raising SelectedChannels right after subscribing runs the handler once, so the
				// categories are narrowed to the channels restored from the draft.
				SuggestChannelsViewModel.PropertyChanged += SuggestChannelsViewModelOnPropertyChanged;
				await SuggestChannelsViewModel.RaisePropertyChanged(() => SuggestChannelsViewModel.SelectedChannels);

				UserProfileImageUrl = EltariaApp.Instance.CurrentUserProfile.User.PhotoUrl;
				UserProfileName = EltariaApp.Instance.CurrentUserProfile.User.DisplayName;

				// Retry path: the failed publication overrides the draft. This happens only when
				// its payload is a UserPollCreationSdo with at least one localized content, and
				// the first content is used.
				if (Nav.FailedUgc != null)
				{
					var quickPoll = Nav.FailedUgc.PublishMessage?.NewUgcContent as UserPollCreationSdo;
					var localizedQuickPoll = quickPoll?.Contents?.FirstOrDefault();
					if (quickPoll != null && localizedQuickPoll != null)
					{
						var answers = localizedQuickPoll.Answers;
						var observableAnswers = new ObservableCollection<QuickPollAnswerViewModel>();


						// Answers are renumbered 0, 1, 2… in payload order.
						var newId = 0;
						foreach (var answer in answers)
						{
							observableAnswers.Add(new QuickPollAnswerViewModel(newId, answer));
							newId++;
						}

						Answers = observableAnswers;
						_currentUgcDraftModel.Answers = Answers;

						Question = localizedQuickPoll.Question;
						_currentUgcDraftModel.Question = Question;

						// The rule is matched by choice type against this call's rule list.
						RuleChoosed = rules.FirstOrDefault(r => r.ChoiceType == quickPoll.ChoiceType);
						_currentUgcDraftModel.RuleChoice = RuleChoosed;

						if (RuleChoosed.ChoiceType == PollAnswerChoiceTypeSdo.Between &&
							quickPoll.AuthorizedAnswersNumberSecondary > 1)
						{
							AuthorizedAnswersSecondary = quickPoll.AuthorizedAnswersNumberSecondary.ToString();
						}
						else
						{
							AuthorizedAnswersSecondary = Answers.Count.ToString();
						}

						// After the setter's clamp, the number field and the draft take the raw
						// payload value, which can differ from the displayed
						// AuthorizedAnswersSecondary text.
						AuthorizedAnswersNumberSecondary = quickPoll.AuthorizedAnswersNumberSecondary;
						_currentUgcDraftModel.AuthorizedAnswersNumberSecondary = AuthorizedAnswersNumberSecondary;

						if (quickPoll.AuthorizedAnswersNumber > 1)
						{
							AuthorizedAnswers = quickPoll.AuthorizedAnswersNumber.ToString();
						}
						else
						{
							//Set default value
							AuthorizedAnswers = 1.ToString();
						}

						var createContentInfos = await UserService.Instance.GetCreateContentInfos(CancellationToken,
				GetRequestReturnMode.ApiOnly);
						if (createContentInfos != null)
						{
							var ugcSettings = createContentInfos.UgcSettings?
									.FirstOrDefault(s => s.Key == CreateContentUgcTypeSdo.Poll)
									.Value;

							// The handler is moved from the discarded channel view model to the
							// new one, so only the live instance calls back.
							SuggestChannelsViewModel.PropertyChanged -= SuggestChannelsViewModelOnPropertyChanged;
							SuggestChannelsViewModel = new SuggestChannelsViewModel(ugcSettings.AvailableChannels,
								Nav.FailedUgc.Channels);
							SuggestChannelsViewModel.PropertyChanged += SuggestChannelsViewModelOnPropertyChanged;
						}

						SuggestCategoriesViewModel = new SuggestCategoriesViewModel(CreateContentUgcTypeSdo.Poll, Nav.FailedUgc.Categories);
					}
					// Raised once the retry branch ends, since the retry values were assigned in a
					// chain whose last step may not touch CanSend.
					await RaisePropertyChanged(() => CanSend);
				}
			}
			catch (Exception ex)
			{
				// A failure stops initialization at the failing step and leaves later properties
				// unset.
				ManageViewModelException(ex, null);
			}
		}

		private void DoViewAppeared()
		{
			this.IsBottomNavigationVisible(false);
		}

		private void DoViewDestroy()
		{
			if (SuggestChannelsViewModel != null)
			{
				SuggestChannelsViewModel.PropertyChanged -= SuggestChannelsViewModelOnPropertyChanged;
			}
		}

		public void UpdateAnswersList()
		{
			// For example, answers "Yes", "  " and "No" give a count of 2.
			numberOfAnswerValid = 0;
			for (int j = 0; j < Answers.Count; j++)
			{
				if (!string.IsNullOrEmpty(Answers[j].Name.Trim()))
				{
					numberOfAnswerValid++;
				}
			}

			RaisePropertyChanged(() => CanSend);
		}

		private void SuggestChannelsViewModelOnPropertyChanged(object sender, global::System.ComponentModel.PropertyChangedEventArgs propertyChangedEventArgs)
		{
			// Forwards the channel view model's CanSend changes. When the selected channels
			// change, the categories are narrowed to those channel ids.
			if (propertyChangedEventArgs.PropertyName == "CanSend")
			{
				RaisePropertyChanged(() => CanSend);
			}

			if (propertyChangedEventArgs.PropertyName == "SelectedChannels")
			{
				SuggestCategoriesViewModel?.UpdateAvailableCategories(
					SuggestChannelsViewModel.SelectedChannels.Safe().Select(c => c.Id).ToArray());
			}
		}

		public void ResetEndDate()
		{
			// MinValue equals default(DateTime), so the labels show "..." and Submit sends a null
			// end date.
			EndDate = DateTime.MinValue;
		}

		public async Task ShowBeginDateTimePicker()
		{
			DateTime previousValue = BeginDate;
			DateTime dateResult = await UgcHelper.ShowDateTimePickers(previousValue, BeginDate.TimeOfDay, false);
			// A default result is treated as no choice and leaves the date unchanged.
			if (dateResult != default(DateTime))
			{
				BeginDate = dateResult;
			}
		}

		public async Task ShowEndDateTimePicker()
		{
			// For example, with begin 10:00 and no end date, the picker opens at 10:15.
			var previousValue = EndDate > BeginDate ? EndDate : BeginDate.AddMinutes(15); //15 Min is the smallest duration possible
			DateTime dateResult = await UgcHelper.ShowDateTimePickers(previousValue, previousValue.TimeOfDay, false);
			if (dateResult != default(DateTime))
			{
				EndDate = dateResult;
			}
		}

		private async Task ShowNextStep()
		{
			// The IsLoading guard blocks a second tap while a run is in progress.
			if (IsLoading) return;

			IsLoading = true;
			try
			{
				// The current answers are saved with the draft, and awaited, before any check can
				// return early.
				_currentUgcDraftModel.Answers = Answers;
				await UgcService.Instance.SaveAutoDraftQuickPoll(_currentUgcDraftModel);

				// The limit and moderation checks run only when connected; offline, the flow goes
				// straight to submission.
				if (ResilienceService.Instance.IsConnected)
				{
					//Check if user has reach UGC limitation
					if (await UgcService.Instance.IsUgcLimitReachedAsync(CancellationToken))
					{
						UgcHelper.ShowUgcLimitReachedToast(this);

						IsLoading = false;
						return;
					}

					// Check if channel moderated
					if (UgcModerationEnabled)
					{
						// Only the question text is checked; a false result stops without deleting
						// the draft.
						var result = await ModerationHelper.CheckModerationContent(Question);
						if (!result)
						{
							IsLoading = false;
							return;
						}
					}
				}

				// Submit is async void and is not awaited, so this method's final lines run while
				// Submit may still be working.
				await UgcService.Instance.RemoveCurrentDraftQuickPoll();
				Submit();
			}
			catch (Exception ex)
			{
				ManageViewModelException(ex, null);
				// The error toast is short on iOS and long elsewhere.
				if (EltariaApp.Instance.CurrentDevice.IsIos)
				{
					ToastMessagingService.Instance.SendToast(this, ToastMessageType.Error,
						EltariaApiErrorCodeHelper.GetApiErrorCode(ex), MvxMsgToast.ToastLength.Short);
				}
				else
				{
					ToastMessagingService.Instance.SendToast(this, ToastMessageType.Error,
						EltariaApiErrorCodeHelper.GetApiErrorCode(ex), MvxMsgToast.ToastLength.Long);
				}
				this.IsBusy(false);
				IsLoading = false;
			}

			this.IsBusy(false);
			IsLoading = false;
		}

		private async void Submit()
		{
			// Returns silently when the form is incomplete.
			if (!CanSend)
			{
				return;
			}

			//Verification des dates

			if (!UgcHelper.StartAndEndDateValid(BeginDate, EndDate))
			{
				ToastMessagingService.Instance.SendToast(this, ToastMessageType.Error,
					EmbeddedResources.Ugc.CoreUgcWrongCreationDate, MvxMsgToast.ToastLength.Long);
				return;
			}

			this.IsBusy(true);
			IsLoading = true;

			// The question comes from the draft and is trimmed before it is checked for emptiness.
			var localizedQuickPoll = new LocalizedUserPollCreationSdo()
			{
				Question = _currentUgcDraftModel.Question.Trim()
			};

			if (string.IsNullOrEmpty(localizedQuickPoll.Question) || string.IsNullOrEmpty(AuthorizedAnswers))
			{
				this.IsBusy(false);
				IsLoading = false;
				return;
			}

			if (_currentUgcDraftModel.RuleChoice.ChoiceType == PollAnswerChoiceTypeSdo.Between)
			{
				if (string.IsNullOrEmpty(AuthorizedAnswersSecondary))
				{
					this.IsBusy(false);
					IsLoading = false;
					return;
				}
			}

			// Blank answers are collected first and removed afterwards, because removing inside
			// the index loop would skip the item after each removal.
			var emptyAnswers = new List<QuickPollAnswerViewModel>();
			for (int i = 0; i < Answers.Count; i++)
			{
				if (string.IsNullOrEmpty(Answers[i].Name.Trim()))
				{
					emptyAnswers.Add(Answers[i]);
				}
			}

			for (int i = 0; i < emptyAnswers.Count; i++)
			{
				Answers.Remove(emptyAnswers[i]);
			}

			// Names are copied in list order without trimming.
			localizedQuickPoll.Answers = new string[Answers.Count];

			for (int i = 0; i < Answers.Count; i++)
			{
				localizedQuickPoll.Answers[i] = Answers.ElementAt(i).Name;
			}

			// Fewer than two non-blank answers ends the call quietly, clearing the busy state with
			// no message.
			if (localizedQuickPoll.Answers.Any() && localizedQuickPoll.Answers.Count() >= 2)
			{
				// Dates are sent in UTC, and a default EndDate becomes null.
				var quickPoll = new UserPollCreationSdo
				{
					Discriminator = ContentCreationDiscriminatorSdo.UserContent,
					Contents = new[] { localizedQuickPoll },
					ChoiceType = _currentUgcDraftModel.RuleChoice.ChoiceType,
					AuthorizedAnswersNumber = _currentUgcDraftModel.AuthorizedAnswersNumber,
					ChannelIds = SuggestChannelsViewModel.SelectedChannels.Safe().Select(c => c.Id).ToArray(),
					CategoryIds = SuggestCategoriesViewModel.SelectedCategories.Safe().Select(c => c.Id).ToArray(),
					PublicationStartDate = BeginDate.ToUniversalTime(),
					PublicationEndDate = EndDate != default(DateTime) ? EndDate.ToUniversalTime() : null,
				};

				// The upper bound is sent only for the Between rule.
				if (_currentUgcDraftModel.RuleChoice.ChoiceType == PollAnswerChoiceTypeSdo.Between)
				{
					quickPoll.AuthorizedAnswersNumberSecondary = _currentUgcDraftModel.AuthorizedAnswersNumberSecondary;
				}

				try
				{
					// When retrying, the failed item's message id is passed; otherwise null.
					var message = new PublishUgcMessage(this.GetType(), quickPoll, DateTime.Now, UgcPublishType.quickpoll, Nav.FailedUgc?.PublishMessage?.MessageId);

					// Stored for retry before being published on the messenger. The view then
					// closes and opens MyContents unless that is where the flow started.
					await UgcService.Instance.SaveUgcPublicationToRetry(message);
					EltariaMvxMessenger.Instance.Publish<PublishUgcMessage>(message);

					await NavigationService.Instance.Close(this);
					if (Nav?.ViewModelFromType != typeof(MyContents.MyContentsViewModel))
					{
						await NavigationService.Instance
							.Navigate<MyContents.MyContentsViewModel>();
					}

					this.IsBusy(false);
					IsLoading = false;
				}
				catch (Exception ex)
				{
					this.IsBusy(false);
					IsLoading = false;

					ManageViewModelException(ex, null);
					ToastMessagingService.Instance.SendToast(this, ToastMessageType.Error,
						EltariaApiErrorCodeHelper.GetApiErrorCode(ex), MvxMsgToast.ToastLength.Long);
				}
			}
			else
			{
				this.IsBusy(false);
				IsLoading = false;
			}
		}

		private void AddAnAnswer()
		{
			// Adding stops at five answers. The new id is the current count, so three answers give
			// id 3.
			if (Answers != null && Answers.Count < 5)
			{
				Answers.Add(new QuickPollAnswerViewModel(Answers.Count, string.Empty));
			}

			RaisePropertyChanged(() => Answers);
			// Assigning to itself reapplies the AuthorizedAnswers clamp against the new count. Add
			// does not pass through the Answers setter, so numberOfAnswerValid is not recounted.
			AuthorizedAnswers = AuthorizedAnswers;
		}
		private void RemoveAnAnswer(QuickPollAnswerViewModel item)
		{
			if (Answers != null && item != null)
			{
				// Ids of the remaining answers are left unchanged.
				Answers.Remove(item);
				RaisePropertyChanged(() => Answers);
				// Reclamps after removal. For example, with 4 answers and "3", removing one leaves
				// 3 answers, and since 3 >= 3 the value becomes "2".
				AuthorizedAnswers = AuthorizedAnswers;
			}

		}

		/// <summary>
		/// Navigation parameter. ViewModelFromType decides whether Submit opens MyContents
		/// afterwards, and a non-null FailedUgc makes InitializeLogic refill the form from that
		/// failed publication.
		/// </summary>
		public class Navigation
		{
			public Navigation(Type viewModelFromType, FailedUgcItemViewModel failedUgc = null)
			{
				ViewModelFromType = viewModelFromType;
				FailedUgc = failedUgc;
			}
			public Type ViewModelFromType { get; set; }
			public FailedUgcItemViewModel FailedUgc { get; set; }
		}
	}
}
