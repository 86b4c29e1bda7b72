/*
 * Holds a comment's full text, its shortened text and whether the full text is shown.
 * CommentViewModel creates it with a 250-character truncation and flips IsExpanded when the
 * comment is toggled.
 */
using MvvmCross.ViewModels;

namespace Eltaria.Mobile.Core.ViewModels.SubViewModels.Comments
{
    public class ExpandCommentViewModel : MvxViewModel
    {
        #region Properties

        private bool _isExpanded;
        public bool IsExpanded
        {
            get => _isExpanded;
            set { SetProperty(ref _isExpanded, value); }
        }

        private string _collapsedComment;
        public string CollapsedComment
        {
            get => _collapsedComment;
            set { SetProperty(ref _collapsedComment, value); }
        }

        private string _expandedComment;
        public string ExpandedComment
        {
            get => _expandedComment;
            set { SetProperty(ref _expandedComment, value); }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Arguments are stored as given with no null checks; each assignment goes through
        /// SetProperty and raises a change notification.
        /// </summary>
        public ExpandCommentViewModel(string expandedComment, string collapsedComment, bool isExpanded)
        {
            ExpandedComment = expandedComment;
            CollapsedComment = collapsedComment;
            IsExpanded = isExpanded;
        }

        #endregion
    }
}
