using Eltaria.DataObject.Post;

namespace Eltaria.Mobile.Core.Extensions
{
    /// <summary>
    /// The answer rules of a post's quick poll question, from its answer type and authorised
    /// numbers of answers.
    /// </summary>
    public static class FlashPollPostSdoExtensions
    {
        /// <summary>
        /// True when at most one answer may be chosen, so the answers show as radio buttons.
        /// </summary>
        public static bool HasOnlyOneSelection(this EltariaPostSdo post)
        {
            var question = post?.FlashPollInfos?.Question;
            return question != null && question.GetAllowedBounds().NbAnswersSuperiorBound == 1;
        }

        /// <summary>
        /// True when the number of answers chosen is within the question's allowed bounds, e.g.
        /// 2 for "at least 2 of 5" but not 1.
        /// </summary>
        public static bool CheckAnswerNumber(this EltariaPostSdo post, int answersCount)
        {
            var question = post?.FlashPollInfos?.Question;
            if (question == null)
            {
                return false;
            }

            var (inferiorBound, superiorBound) = question.GetAllowedBounds();
            return answersCount >= inferiorBound && answersCount <= superiorBound;
        }
    }
}
