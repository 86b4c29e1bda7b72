/*
 * Holds the display state for one answer of a flash poll. The constructor copies the answer's
 * text, id, vote count and whether the user chose it, and takes the question id from the post. The
 * percentage is this answer's votes out of all votes on the question. The color is the post's poll
 * title background, or the theme's poll title color when that value is blank. Every property
 * raises change notifications through SetProperty. IsChecked is not set in the constructor, so it
 * starts false.
 */
using MvvmCross.ViewModels;
using Eltaria.DataObject.Post;
using Eltaria.DataObject.QuizzAnswer;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Core.Services.Player;
using Eltaria.Mobile.Theme;
using System;

namespace Eltaria.Mobile.Core.ViewModels.SubViewModels.Wall
{
    public class FlashPollAnswerViewModel : MvxViewModel
    {
        #region Fields
        private Guid _questionId;
        private Guid _id;
        private int _nbUserAnswers;
        private string _percentLabel;
        private int _percent;
        private bool _chosenByUser;
        private bool _isChecked;
        private string _color;
        private string _text;
        #endregion
        #region constructor
        public FlashPollAnswerViewModel(Eltaria.DataObject.Post.Quizz.PostQuizzAnswerSdo answer, EltariaPostSdo post)
        {
            // A null, empty or whitespace TitleBackColor falls back to
            // ThemeService.Instance.PollTitleBackground.
            Color = (post.PollInfos.TitleBackColor.IsNullOrWhiteSpace()) ? ThemeService.Instance.PollTitleBackground : post.PollInfos.TitleBackColor;
            Text = answer.Text;
            ChosenByUser = answer.ChosenByUser;
            NbUserAnswers = answer.NbUserAnswers;
            // When the question has no answers, Percent stays 0 and PercentLabel stays null. This
            // also avoids dividing by zero.
            if (post.FlashPollInfos.Question.NbUserAnswers > 0)
            {
                // Integer division truncates. Example: 1 vote out of 3 gives 1 * 100 / 3 = 33, so
                // PercentLabel is "33%". The rounded values across all answers can add up to less
                // than 100.
                Percent = answer.NbUserAnswers * 100 / post.FlashPollInfos.Question.NbUserAnswers;
                PercentLabel = Percent.ToString() + "%";
            }

            Id = answer.Id;
            QuestionId = post.FlashPollInfos.Question.Id;
        }
        #endregion

        #region Properties
        public Guid QuestionId
        {
            get { return _questionId; }
            set { SetProperty(ref _questionId, value); }
        }
        public Guid Id
        {
            get { return _id; }
            set { SetProperty(ref _id, value); }
        }
        public int NbUserAnswers
        {
            get { return _nbUserAnswers; }
            set { SetProperty(ref _nbUserAnswers, value); }
        }
        public string PercentLabel
        {
            get { return _percentLabel; }
            set { SetProperty(ref _percentLabel, value); }
        }
        public int Percent
        {
            get { return _percent; }
            set { SetProperty(ref _percent, value); }
        }
        public bool ChosenByUser
        {
            get { return _chosenByUser; }
            set { SetProperty(ref _chosenByUser, value); }
        }
        public bool IsChecked
        {
            get { return _isChecked; }
            set { SetProperty(ref _isChecked, value); }
        }
        public string Color
        {
            get { return _color; }
            set { SetProperty(ref _color, value); }
        }
        public string Text
        {
            get { return _text; }
            set { SetProperty(ref _text, value); }
        }
        #endregion
    }
}
