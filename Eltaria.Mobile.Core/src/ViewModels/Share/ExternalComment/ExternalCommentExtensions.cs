/*
 * Converts comment data objects into item view models and passes an optional parent id into each
 * one.
 */
using System.Collections.Generic;
using System.Linq;
using MvvmCross.ViewModels;
using Eltaria.DataObject.SocialNetwork.Comment;

namespace Eltaria.Mobile.Core.ViewModels.Share.ExternalComment
{
    public static class ExternalCommentExtensions
    {
        /// <summary>
        /// The results are wrapped in an observable collection and returned through the IList
        /// interface; each item keeps its source order.
        /// </summary>
        public static IList<ExternalCommentItemViewModel> ToViewModels(this IList<ExternalCommentSdo> items, string parentId = null)
        {
            return new MvxObservableCollection<ExternalCommentItemViewModel>(items.Select(n => n.ToViewModel(parentId)).ToList());
        }

        public static ExternalCommentItemViewModel ToViewModel(this ExternalCommentSdo item, string parentId = null)
        {
            return new ExternalCommentItemViewModel(item, parentId);
        }
    }
}
