/*
 * Keeps reaction state for one post, comment or chat message: the list of per-type reaction counts
 * and the current user's own reaction type, if any. The display properties (total, label,
 * visibility flags, first three entries) are computed on each read from these two values. The
 * setters for AllReactions and MyReactionType raise notifications for the properties that depend
 * on them. Changes made inside the collection, or to an entry's Count, raise none of these, so
 * subclasses that mutate in place must raise them themselves.
 */
using MvvmCross.ViewModels;
using Eltaria.DataObject.Post;
using Eltaria.DataObject.Push;
using Eltaria.Mobile.Common.Extensions;

namespace Eltaria.Mobile.Core.ViewModels.SubViewModels.Reactions
{
    public class BaseReactionsViewModel : MvxViewModel
    {
        private PushGroupKeySdo _groupKey;
        private Guid _groupId;
        private MvxObservableCollection<ReactionViewModel> _allReactions;
        private PostAndCommentReactionTypeSdo? _myReactionType;

        /// <summary>
        /// Adds up the Count of every entry, for example Like 2 plus Love 1 gives 3.
        /// </summary>
        public int ReactionNumber => AllReactions.Safe().Sum(r => r.Count);

        public string ReactionNumberLabel => ReactionNumber.ToString();

        /// <summary>
        /// The user has reacted exactly when a reaction type is set, so clearing MyReactionType to
        /// null also clears this flag.
        /// </summary>
        public bool DidReact => MyReactionType.HasValue;

        public bool ShouldShowReactionButton => !DidReact;

        public bool HasReactions => ReactionNumber > 0;

        public PushGroupKeySdo GroupKey
        {
            get => _groupKey;
            set => SetProperty(ref _groupKey, value);
        }

        public Guid GroupId
        {
            get => _groupId;
            set => SetProperty(ref _groupId, value);
        }

        public MvxObservableCollection<ReactionViewModel> AllReactions
        {
            get => _allReactions;
            // Replacing the whole collection changes every derived value, so each dependent
            // property is announced after the backing field is stored.
            set
            {
                SetProperty(ref _allReactions, value);
                RaisePropertyChanged(() => LastThreeReactions);
                RaisePropertyChanged(() => ReactionNumber);
                RaisePropertyChanged(() => HasReactions);
                RaisePropertyChanged(() => ReactionNumberLabel);
                RaisePropertyChanged(() => ShouldShowReactionView);
                RaisePropertyChanged(() => ShouldShowReactionButton);
            }
        }

        public bool ShouldShowReactionView => HasReactions;

        /// <summary>
        /// A new collection is built on every read from the first three entries in their current
        /// order, and it is empty when AllReactions is null.
        /// </summary>
        public MvxObservableCollection<ReactionViewModel> LastThreeReactions => new MvxObservableCollection<ReactionViewModel>(AllReactions?.Take(3) ?? Enumerable.Empty<ReactionViewModel>());

        public PostAndCommentReactionTypeSdo? MyReactionType
        {
            get => _myReactionType;
            // DidReact and ShouldShowReactionButton both come from this value, so they are
            // announced together with it.
            set
            {
                SetProperty(ref _myReactionType, value);
                RaisePropertyChanged(() => DidReact);
                RaisePropertyChanged(() => ShouldShowReactionButton);
            }
        }
    }
}
