/*
 * Holds one filter choice for a reaction-detail list: an optional label, a reaction count, an
 * optional reaction type and a selection flag. Each stored property raises a change notification
 * through SetProperty, so bound views update when it is set.
 */
using MvvmCross.ViewModels;
using Eltaria.DataObject.Post;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Core.ViewModels.SubViewModels.User;

namespace Eltaria.Mobile.Core.ViewModels.Reactions
{
    public class CustomReactionDetailFilterViewModel : MvxViewModel
    {
        string? _label;

        /// <summary>
        /// Computed on each read from the current Label rather than stored in a field of its own.
        /// </summary>
        public bool ShouldShowLabel => Label.IsNotNullOrWhiteSpace();

        public string Label
        {
            get { return _label; }
            set
            {
                SetProperty(ref _label, value);
            }
        }

        int _reactionsNumber;
        public int ReactionsNumber
        {
            get { return _reactionsNumber; }
            set
            {
                SetProperty(ref _reactionsNumber, value);
            }
        }


        PostAndCommentReactionTypeSdo? _reactionType;

        public PostAndCommentReactionTypeSdo? ReactionType
        {
            get { return _reactionType; }
            set
            {
                SetProperty(ref _reactionType, value);
            }
        }

        bool _isSelected;

        public bool IsSelected
        {
            get { return _isSelected; }
            set
            {
                SetProperty(ref _isSelected, value);
            }
        }
    }
}
