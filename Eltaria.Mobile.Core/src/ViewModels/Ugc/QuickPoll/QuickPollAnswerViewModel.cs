/*
 * Holds one quick-poll answer option, pairing its position index with its display label.
 */
namespace Eltaria.Mobile.Core.ViewModels.Ugc.QuickPoll
{
    public class QuickPollAnswerViewModel
    {
        public QuickPollAnswerViewModel(int index, string label)
        {
            Index = index;
            Name = label;
        }

        public int Index { get; set; }
        public string Name { get; set; }
    }
}
