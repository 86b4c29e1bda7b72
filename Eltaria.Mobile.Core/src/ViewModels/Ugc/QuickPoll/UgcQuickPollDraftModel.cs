/*
 * Holds a quick poll draft on top of the shared draft fields: question text, two authorized-answer
 * counts, the selected rule and the answers.
 */
using System.Collections.ObjectModel;
using MvvmCross.ViewModels;
using Newtonsoft.Json;
using Eltaria.Mobile.Client.Core.Services.Authorization;

namespace Eltaria.Mobile.Core.ViewModels.Ugc.QuickPoll
{
    public class UgcQuickPollDraftModel : UgcDraftModel
    {
        #region Properties

        public string Question { get; set; }

        public int AuthorizedAnswersNumber { get; set; }

        public int AuthorizedAnswersNumberSecondary { get; set; }

        public QuickPollRuleViewModel RuleChoice { get; set; }

        /// <summary>
        /// Answers is an observable collection, so bound views see items added or removed.
        /// </summary>
        public ObservableCollection<QuickPollAnswerViewModel> Answers { get; set; }

        #endregion
    }
}
