/*
 * Holds one quick-poll rule, pairing a display label with the answer choice type it stands for.
 */
using Eltaria.DataObject.Content;

namespace Eltaria.Mobile.Core.ViewModels.Ugc.QuickPoll
{
    public class QuickPollRuleViewModel
    {
        public QuickPollRuleViewModel(string label, PollAnswerChoiceTypeSdo choiceTypeSdo)
        {
            Name = label;
            ChoiceType = choiceTypeSdo;
        }

        public string Name { get; set; }
        public PollAnswerChoiceTypeSdo ChoiceType { get; set; }
    }
}
