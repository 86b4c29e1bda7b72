/*
 * Predicates on suggestion states, each comparing against one state. CanBeBookmarked and
 * IsSuggested both hold only for Suggested.
 */
using System;

namespace Eltaria.DataObject.Post.Suggest
{
    public static class PostSuggestStateSdoExtensions
    {
        public static bool CanBeBookmarked(this PostSuggestStateSdo s)
        {
            return s == PostSuggestStateSdo.Suggested;
        }

        public static bool IsSuggested(this PostSuggestStateSdo s)
        {
            return s == PostSuggestStateSdo.Suggested;
        }

        public static bool IsAccepted(this PostSuggestStateSdo s)
        {
            return s == PostSuggestStateSdo.Accepted;
        }

        public static bool IsRefused(this PostSuggestStateSdo s)
        {
            return s == PostSuggestStateSdo.Refused;
        }

        public static bool IsExpired(this PostSuggestStateSdo s)
        {
            return s == PostSuggestStateSdo.Expired;
        }

        /// <summary>
        /// Uppercases the enum name with the invariant culture; for example, Accepted gives
        /// "POST_SUGGEST_STATE_ACCEPTED".
        /// </summary>
        public static string GetLabelKey(this PostSuggestStateSdo s)
        {
            return "POST_SUGGEST_STATE_" + s.ToString().ToUpperInvariant();
        }
    }
}
