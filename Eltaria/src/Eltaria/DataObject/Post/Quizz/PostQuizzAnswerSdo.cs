/*
 * Quiz answer that records whether it is correct and whether the user chose it, and can be copied.
 */
using System.Linq;

namespace Eltaria.DataObject.Post.Quizz
{
    public class PostQuizzAnswerSdo : PostQuizzContentSdo
    {
        public bool IsGoodAnswer { get; set; }
        public bool ChosenByUser { get; set; }

        public PostQuizzAnswerSdo Clone()
        {
            // ContentList is copied with a deferred Select. Each enumeration of the copy therefore
            // builds fresh clones from the current source items.
            return new PostQuizzAnswerSdo
            {
                IsGoodAnswer = IsGoodAnswer,
                ChosenByUser = ChosenByUser,
                Id = Id,
                Text = Text,
                IsAdd = IsAdd,
                IsFirst = IsFirst,
                IsFixed = IsFixed,
                IsNotEditable = IsNotEditable,
                IsRemoved = IsRemoved,
                NbUserAnswers = NbUserAnswers,
                Position = Position,
                ContentList = ContentList?.Select(c => c.Clone())
            };
        }
    }
}
