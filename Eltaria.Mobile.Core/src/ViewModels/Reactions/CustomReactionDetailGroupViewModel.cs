/*
 * Groups reaction-detail items under one optional reaction type. The list and the type each raise
 * a change notification when their setter is called.
 */
using MvvmCross.ViewModels;
using Eltaria.DataObject.Post;
using Eltaria.Mobile.Core.ViewModels.SubViewModels.User;

namespace Eltaria.Mobile.Core.ViewModels.Reactions
{
    public class CustomReactionDetailGroupViewModel : MvxViewModel
    {
        MvxObservableCollection<CustomReactionDetailItemViewModel> _reactions;
        public MvxObservableCollection<CustomReactionDetailItemViewModel> Reactions
        {
            get { return _reactions; }
            // SetProperty reports only a replaced collection instance; adding or removing items is
            // reported by MvxObservableCollection itself.
            set { SetProperty(ref _reactions, value); }
        }

        PostAndCommentReactionTypeSdo? _groupType;
        public PostAndCommentReactionTypeSdo? GroupType
        {
            get { return _groupType; }
            set { SetProperty(ref _groupType, value); }
        }

    }
}
