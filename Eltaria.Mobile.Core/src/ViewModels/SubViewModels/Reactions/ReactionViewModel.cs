/*
 * Holds the count for one reaction type, together with a user list and an update time, as one
 * entry in a reaction summary; each property raises change notifications.
 */
using MvvmCross.ViewModels;
using Eltaria.DataObject.Post;
using Eltaria.DataObject.User;

namespace Eltaria.Mobile.Core.ViewModels.SubViewModels.Reactions
{
    public class ReactionViewModel : MvxViewModel
    {
        private PostAndCommentReactionTypeSdo _reactionType;
        public PostAndCommentReactionTypeSdo ReactionType
        {
            get => _reactionType;
            set => SetProperty(ref _reactionType, value);
        }

        private List<UserLightSdo> _users;
        public List<UserLightSdo> Users
        {
            get => _users;
            set => SetProperty(ref _users, value);
        }

        private DateTime _updateDate;
        public DateTime UpdateDate
        {
            get => _updateDate;
            set => SetProperty(ref _updateDate, value);
        }

        /// <summary>
        /// ReactionNumber in the owning reactions view model sums this value across all entries,
        /// and that owner removes the entry when the count would fall to zero.
        /// </summary>
        private int _count;
        public int Count
        {
            get => _count;
            set => SetProperty(ref _count, value);
        }
    }
}
