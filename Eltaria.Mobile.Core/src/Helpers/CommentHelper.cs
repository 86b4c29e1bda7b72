/*
 * Works out which page of comments the list has reached, assuming pages of 19 comments.
 */
using Eltaria.Mobile.Core.ViewModels.SubViewModels.Comments;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Eltaria.Mobile.Core.Helpers
{
    public static class CommentHelper
    {
        public static int GetCurrentCommentPage(IEnumerable<CommentViewModel> comments)
        {
            // This is the index of the last comment, which is usually the count minus one. A null
            // or empty list gives 1.
            var countComments = comments?.LastOrDefault() != null ? comments.ToList().IndexOf(comments.LastOrDefault()) : 1;
            var defaultValue = 1;
            if (countComments < 19 || countComments == 0)
            {
                return defaultValue;
            }

            // For example, 40 comments give index 39, and 39 / 19 = 2.
            var divisionComments = countComments / 19;
            if (divisionComments > 0)
            {
                return divisionComments;
            }

            return defaultValue;
        }
    }
}
