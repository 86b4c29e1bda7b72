/*
 * Maps a poll answer type to a translation key, and to the lower and upper bounds on how many
 * answers may be picked. PostQuizzQuestionSdo.GetAllowedBounds calls the bounds method with its
 * own rule numbers and answer count.
 */
namespace Eltaria.DataObject.Post.Poll
{
    public static class PollAnswerTypeSdoExtension
    {
        /// <summary>
        /// Undefined, NoRestriction and any other type not listed here return an empty key. Only
        /// the four numeric rules have a key.
        /// </summary>
        public static string GetTextKey(this PollAnswerTypeSdo pat)
        {
            switch (pat)
            {
                case PollAnswerTypeSdo.Undefined:
                    return "";
                case PollAnswerTypeSdo.ExactNumber:
                    return "POLLANSWER_EXACTNUMBER";
                case PollAnswerTypeSdo.MinNumber:
                    return "POLLANSWER_MINNUMBER";
                case PollAnswerTypeSdo.MaxNumber:
                    return "POLLANSWER_MAXNUMBER";
                case PollAnswerTypeSdo.BetweenNumber:
                    return "POLLANSWER_BETWEENNUMBER";
                default:
                    return "";
            }
        }

        /// <summary>
        /// Returns a tuple containing the lower and upper bound based on the question's rule
        /// </summary>
        /// <param name="type">Chosen question type</param>
        /// <param name="nbPrimary">Primary restriction</param>
        /// <param name="nbSecondary">Secondary restriction</param>
        /// <param name="answersCount">Number of answers linked to the question</param>
        public static (int, int) GetAllowedBounds(this PollAnswerTypeSdo type, int nbPrimary, int nbSecondary, int answersCount)
        {
            // nbSecondary is read only for BetweenNumber, and answersCount only for NoRestriction,
            // MinNumber and the fallback. Example: MinNumber with nbPrimary 2 over 5 answers gives
            // (2, 5), and MaxNumber with nbPrimary 3 gives (1, 3), so at least one answer is
            // needed.
            switch (type)
            {
                case PollAnswerTypeSdo.NoRestriction:
                    return (0, answersCount);
                case PollAnswerTypeSdo.ExactNumber:
                    return (nbPrimary, nbPrimary);
                case PollAnswerTypeSdo.MinNumber:
                    return (nbPrimary, answersCount);
                case PollAnswerTypeSdo.MaxNumber:
                    return (1, nbPrimary);
                case PollAnswerTypeSdo.BetweenNumber:
                    return (nbPrimary, nbSecondary);
                // Undefined and any unlisted type ask for at least one answer, up to all of them.
                default:
                    return (1, answersCount);
            }
        }
    }
}
