/*
 * Converts grouped post and comment reaction data objects into ReactionViewModel objects. It also
 * converts between a dictionary of reaction type to count and a list of view models, in both
 * directions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Eltaria.DataObject.Post;
using Eltaria.DataObject.Post.Comment;
using Eltaria.Mobile.Core.ViewModels.SubViewModels.Reactions;

namespace Eltaria.Mobile.Core.Extensions
{
    public static class CommentariesReactionsSdoExtensions
    {
        public static IEnumerable<ReactionViewModel> ToViewModels(
            this IEnumerable<GroupedPostCommentReactionsSdo> reactions)
        {
            return reactions.Select(ToViewModel)
                            .ToList();
        }

        public static IEnumerable<ReactionViewModel> ToViewModels(
            this IEnumerable<GroupedPostCommentReactionsWithUsersSdo> reactions)
        {
            return reactions.Select(ToViewModel)
                            .ToList();
        }

        /// <summary>
        /// Only this overload copies Users; the overload below leaves Users unset on the view
        /// model.
        /// </summary>
        public static ReactionViewModel ToViewModel(this GroupedPostCommentReactionsWithUsersSdo reaction)
        {
            return new ReactionViewModel
            {
                ReactionType = reaction.Type,
                Users = reaction.Users,
                Count = reaction.Count
            };

        }

        public static ReactionViewModel ToViewModel(this GroupedPostCommentReactionsSdo reaction)
        {
            return new ReactionViewModel
            {
                ReactionType = reaction.Type,
                Count = reaction.Count
            };
        }

        /// <summary>
        /// Despite its name, this returns a list with one view model per dictionary entry, in the
        /// dictionary's enumeration order, and Users stays unset.
        /// </summary>
        public static IEnumerable<ReactionViewModel> ToViewModel(
            this Dictionary<PostAndCommentReactionTypeSdo, int> reactions)
        {
            var list = new List<ReactionViewModel>();
            foreach (var r in reactions)
            {
                list.Add(new ReactionViewModel
                {
                    ReactionType = r.Key,
                    Count = r.Value
                });
            }

            return list;
        }

        /// <summary>
        /// Reverses the method above. Add throws ArgumentException if two view models share a
        /// ReactionType, so two Like entries with counts 2 and 3 fail rather than summing to 5.
        /// </summary>
        public static Dictionary<PostAndCommentReactionTypeSdo, int> ToViewModel(
            this IEnumerable<ReactionViewModel> reactions)
        {
            var dic = new Dictionary<PostAndCommentReactionTypeSdo, int>();
            foreach (var r in reactions)
            {
                dic.Add(r.ReactionType, r.Count);
            }

            return dic;
        }
    }
}
