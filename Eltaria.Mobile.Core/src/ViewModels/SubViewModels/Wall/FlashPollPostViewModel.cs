/*
 * Runs a single-question flash poll on the wall. It copies the post's colours, question, answers
 * and picture into bindable properties, tracks the answer ids the user has chosen, and submits a
 * vote. A selection arrives either from SelectAnswerCommand, one tapped answer at a time in radio
 * or checkbox mode, or from SetSelectedAnswersCommand, as a whole map from question to answers.
 * Both paths rebuild the private SelectedAnswers holder and recompute CanVote with the post's
 * answer-count check. VoteCommand changes the held post in place before posting the ids to the web
 * API, then caches the post and rebuilds the view state from it when the reply is usable.
 */
using System;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.Posts;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MvvmCross.Commands;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Core.Extensions;
using Eltaria.Mobile.Core.Services.Messenger;
using Eltaria.Mobile.Core.Services.Notifications;
using Eltaria.Mobile.Core.Services.Posts;
using Eltaria.Mobile.Core.Services.Popups;
using Eltaria.Mobile.Core.ViewModels.Base;
using Eltaria.Mobile.Client.Clients;
using Eltaria.Mobile.Theme.Theme;
using Eltaria.Mobile.Theme;
using Eltaria.DataObject.Post;
using Eltaria.Mobile.EmbeddedResources;

namespace Eltaria.Mobile.Core.ViewModels.SubViewModels.Wall
{
    public class FlashPollPostViewModel : BaseViewModel
    {
        #region Fields

        private string _headerBackground;
        private string _titleForeground;
        private string _answerTip;
        private string _question;
        private IEnumerable<FlashPollAnswerViewModel> _answers;
        private bool _showRadioButtons;
        private bool _canVote;
        private bool _isFinished;
        private string _pictureUrl;
        private readonly EltariaPostSdo _post;
        /// <summary>
        /// Null until the first selection; read by DoVote as the ids to send.
        /// </summary>
        private SelectedAnswers _selectedAnswers;

        #endregion Fields

        #region Properties

        /// <summary>
        /// Command used to set the current question's answers from vote blocking action
        /// </summary>
        public IMvxCommand SetSelectedAnswersCommand
        {
            get { return new MvxCommand<IDictionary<Guid, List<Guid>>>(DoSetSelectedAnswers); }
        }

        /// <summary>
        /// Command used to select an answer
        /// </summary>
        public IMvxCommand SelectAnswerCommand
        {
            get { return new MvxCommand<FlashPollAnswerViewModel>(DoSelectAnswer); }
        }

        /// <summary>
        /// Command used to vote
        /// </summary>
        public IMvxAsyncCommand VoteCommand
        {
            get { return new MvxAsyncCommand(DoVote); }
        }

        public bool ShouldDisplayPicture
        {
            get
            {
                return PictureUrl.IsNotNullOrWhiteSpace();
            }
        }

        public string HeaderBackground
        {
            get => _headerBackground;
            set => SetProperty(ref _headerBackground, value);
        }

        public string TitleForeground
        {
            get => _titleForeground;
            set => SetProperty(ref _titleForeground, value);
        }

        public string AnswerTip
        {
            get => _answerTip;
            set => SetProperty(ref _answerTip, value);
        }

        public string Question
        {
            get => _question;
            set => SetProperty(ref _question, value);
        }

        public IEnumerable<FlashPollAnswerViewModel> Answers
        {
            get => _answers;
            set => SetProperty(ref _answers, value);
        }

        public bool ShowRadioButtons
        {
            get { return _showRadioButtons; }
            set { SetProperty(ref _showRadioButtons, value); }
        }

        public bool CanVote
        {
            get => _canVote;
            set => SetProperty(ref _canVote, value);
        }

        public bool IsFinished
        {
            get => _isFinished;
            set => SetProperty(ref _isFinished, value);
        }

        public string PictureUrl
        {
            get => _pictureUrl;
            private set
            {
                SetProperty(ref _pictureUrl, value);
                // ShouldDisplayPicture is computed from PictureUrl and has no setter of its own,
                // so its change must be raised here for bindings to refresh.
                RaisePropertyChanged(() => ShouldDisplayPicture);
            }
        }

        #endregion Properties

        #region Constructor

        public FlashPollPostViewModel(EltariaPostSdo post)
        {
            _post = post;
            // Runs again after a successful vote, so every property set inside must be safe to
            // overwrite.
            InitializeViewModel(post);
        }

        #endregion Constructor

        #region Methods

        private void InitializeViewModel(EltariaPostSdo post)
        {
            // Each colour uses the poll's own value when it is not blank; otherwise the header
            // falls back to the theme colour and the title to white.
            HeaderBackground = post.PollInfos.TitleBackColor.IsNotNullOrWhiteSpace() ? post.PollInfos.TitleBackColor : ThemeService.Instance.PollTitleBackground;
            TitleForeground = post.PollInfos.TitleColor.IsNotNullOrWhiteSpace() ? post.PollInfos.TitleColor : "#ffffff";

            AnswerTip = post.FlashPollInfos.Question.AnswerTip.ValueOrEmpty();
            Question = post.FlashPollInfos.Question.Text.ValueOrEmpty();
            Answers = post.FlashPollInfos.Question.AnswerList.ToFlashPollAnswerViewModels(post);
            ShowRadioButtons = post.HasOnlyOneSelection();
            IsFinished = post.FlashPollInfos?.IsFinished ?? false;
            // A null or blank URL makes ShouldDisplayPicture false through the PictureUrl setter.
            PictureUrl = post.FlashPollInfos?.PictureUrl;
        }

        /// <summary>
        /// Uses only the first key of the map. For example, {q: [a, b, a]} gives a selection of [a,
        /// b], because ids equal to the first one are skipped, while other repeats would be added
        /// again.
        /// </summary>
        private void DoSetSelectedAnswers(IDictionary<Guid, List<Guid>> answers)
        {
            if (answers == null)
            {
                // A null map leaves both the selection and CanVote unchanged.
                return;
            }

            // Get questionId
            var questionId = answers.Keys.ElementAt(0);

            // Get list of answers (should contain only one answer for the moment)
            if (answers.TryGetValue(questionId, out var answerIds))
            {
                _selectedAnswers = new SelectedAnswers(questionId, answerIds.ElementAt(0));

                foreach (var answerId in answerIds)
                {
                    if (answerId == answerIds.ElementAt(0))
                    {
                        continue;
                    }

                    _selectedAnswers.AddAnswer(answerId);
                }
            }

            // If the key lookup fails, the earlier selection (or null, counted as 0) is what gets
            // checked.
            CanVote = _post.CheckAnswerNumber(_selectedAnswers?.AnswersIds?.Count ?? default);
        }

        private void DoSelectAnswer(FlashPollAnswerViewModel answer)
        {
            // Matches by Id against the current Answers list, so a view model from an older list
            // still maps to its current counterpart; unknown ids are ignored.
            var selectedAnswer = Answers.FirstOrDefault(a => a.Id == answer.Id);

            if (selectedAnswer == null)
                return;

            if (ShowRadioButtons)
            {
                ValidateRadioButtonSelection(selectedAnswer);
            }
            else
            {
                ValidateCheckboxesSelection(selectedAnswer);
            }
        }

        /// <summary>
        /// Reads IsChecked as the view has already set it, since this method never toggles it. With
        /// no selection, or one for another question, a checked answer starts a new selection and
        /// an unchecked one changes nothing. Otherwise the id is added or removed; AddAnswer does
        /// not skip duplicates.
        /// </summary>
        private void ValidateCheckboxesSelection(FlashPollAnswerViewModel selectedAnswer)
        {
            if (_selectedAnswers == null || _selectedAnswers.QuestionId != selectedAnswer.QuestionId)
            {
                if (selectedAnswer.IsChecked)
                {
                    _selectedAnswers = new SelectedAnswers(selectedAnswer.QuestionId, selectedAnswer.Id);
                }
            }
            else if (_selectedAnswers != null)
            {
                if (selectedAnswer.IsChecked)
                {
                    _selectedAnswers.AddAnswer(selectedAnswer.Id);
                }
                else
                {
                    _selectedAnswers.RemoveAnswer(selectedAnswer.Id);
                }
            }

            CanVote = _post.CheckAnswerNumber(_selectedAnswers?.AnswersIds?.Count ?? default);
        }

        /// <summary>
        /// Keeps exactly one answer checked: any other checked answer is cleared, and the selection
        /// is replaced by this single id.
        /// </summary>
        private void ValidateRadioButtonSelection(FlashPollAnswerViewModel selectedAnswer)
        {
            var previousAnswer = Answers.FirstOrDefault(a => a.IsChecked && a.Id != selectedAnswer.Id);

            if (previousAnswer != null)
            {
                previousAnswer.IsChecked = false;
            }

            selectedAnswer.IsChecked = true;
            _selectedAnswers = new SelectedAnswers(selectedAnswer.QuestionId, selectedAnswer.Id);
            CanVote = _post.CheckAnswerNumber(_selectedAnswers?.AnswersIds?.Count ?? default);
        }

        private async Task DoVote()
        {
            try
            {
                // An empty selection returns at once; the finally block still clears IsBusy.
                if (_selectedAnswers?.AnswersIds?.Any() != true)
                    return;

                if (_post?.FlashPollInfos?.Question?.AnswerList == null)
                    return;

                var question = _post.FlashPollInfos.Question;

                // Check if the number of the answers are corresponding to the minimun
                if (!CanVote)
                {
                    // The message is formatted with NbAuthorizedAnswers, singular when it is 1 and
                    // plural otherwise. When the secondary limit is above the primary one, the
                    // generic quick-poll error is used instead.
                    var content = question.NbAuthorizedAnswers != 1 ? EmbeddedResources.Polls.TxtCannotVoteLabelPlural : EmbeddedResources.Polls.TxtCannotVoteLabel;
                    if (question.NbAuthorizedAnswersSecondary > question.NbAuthorizedAnswers)
                    {
                        content = EmbeddedResources.Polls.AnswerQuickPollError;
                    }
                    ToastMessagingService.Instance.SendToast(this, Common.Models.ToastMessaging.ToastMessageType.Error, string.Format(content, question.NbAuthorizedAnswers));
                    return;
                }

                // The vote is counted locally before the server call: the question and each chosen
                // answer gain one vote and are marked as chosen, and the poll is marked finished.
                // If the request then fails, these changes stay on the post.
                question.NbUserAnswers++;
                foreach (var answerId in _selectedAnswers.AnswersIds)
                {
                    var answer = question.AnswerList.FirstOrDefault(a => a.Id == answerId);
                    if (answer != null)
                    {
                        answer.NbUserAnswers++;
                        answer.ChosenByUser = true;
                    }
                }

                // Initialize question view model directly to display the answers without waiting the push to update it
                Answers = _post.FlashPollInfos.Question.AnswerList.ToFlashPollAnswerViewModels(_post);

                // Update post info by setting IsFinished to true
                _post.FlashPollInfos.IsFinished = true;
                IsFinished = true;

                var results = new FlashPollAnswer
                {
                    AnswerIds = _selectedAnswers.AnswersIds
                };

                // Show loader while receiving vote confirmation
                IsBusy = true;
                // The poll's id is placed in the route, and the selected ids are sent in the body.
                var flashPoll = await WebApiHttpClient.Instance.PostAsync<FlashPollPCL>($"/FlashPoll/{_post.Id}", results);
                if (flashPoll?.FlashPoll?.FlashPollInfos == null)
                {
                    // A reply without FlashPollInfos only shows a toast; the view stays in its
                    // finished state, and the cache is not updated.
                    ToastMessagingService.Instance.SendToast(this, Common.Models.ToastMessaging.ToastMessageType.Error, EmbeddedResources.Polls.AnswerQuickPollError);
                }
                else
                {
                    await PostService.Instance.UpdatePostInCacheAsync(_post);
                    // Rebuilds every property from the locally updated _post, not from the server
                    // reply.
                    InitializeViewModel(_post);
                }
            }
            catch (Exception ex)
            {
                // Exceptions from the guards, the request or the cache update are handled by the
                // base view model; the local vote changes are not undone.
                ManageViewModelException(ex);
            }
            finally
            {
                IsBusy = false;
            }
        }

        #endregion Methods

        /// <summary>
        /// Holds one question id and its ordered list of chosen answer ids. The public constructor
        /// always starts the list with one id.
        /// </summary>
        private class SelectedAnswers
        {
            #region Constructors

            /// <summary>
            /// Left empty; the public constructor is the only shown one that sets the id and the
            /// list.
            /// </summary>
            private SelectedAnswers()
            {
            }

            public SelectedAnswers(Guid questionId, Guid answerId)
            {
                QuestionId = questionId;
                AnswersIds = new List<Guid> { answerId };
            }

            #endregion Constructors

            #region Properties

            public Guid QuestionId { get; }
            public List<Guid> AnswersIds { get; private set; }

            #endregion Properties

            #region Methods

            public void AddAnswer(Guid answerId)
            {
                if (AnswersIds == null)
                {
                    AnswersIds = new List<Guid>();
                }

                AnswersIds.Add(answerId);
            }

            /// <summary>
            /// List.Remove drops only the first matching id and does nothing when the id is absent.
            /// </summary>
            public void RemoveAnswer(Guid answerId)
            {
                if (AnswersIds == null)
                {
                    AnswersIds = new List<Guid>();
                }

                AnswersIds.Remove(answerId);
            }

            #endregion Methods
        }
    }
}
