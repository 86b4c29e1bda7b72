/*
 * Describes one user's reaction in a reaction-detail list: the sender's id, name, image url and
 * image view model, the reaction type, and a link to the owning CustomReactionDetailViewModel.
 * Every property raises a change notification through SetProperty when set.
 */
using System;
using MvvmCross.ViewModels;
using Eltaria.DataObject.Post;
using Eltaria.Mobile.Core.ViewModels.SubViewModels.User;

namespace Eltaria.Mobile.Core.ViewModels.Reactions
{
    public class CustomReactionDetailItemViewModel : MvxViewModel
    {
        Guid _userId;
        public Guid UserId { get => _userId; set => SetProperty(ref _userId, value); }

        CustomReactionDetailViewModel _parent;
        /// <summary>
        /// Nothing in this class assigns Parent, so it stays null until set from outside.
        /// </summary>
        public CustomReactionDetailViewModel Parent { get => _parent; set => SetProperty(ref _parent, value); }

        UserImageViewModel _senderImageViewModel;
        public UserImageViewModel SenderImageViewModel
        {
            get { return _senderImageViewModel; }
            set { SetProperty(ref _senderImageViewModel, value); }
        }

        string _senderImageUrl;
        public string SenderImageUrl
        {
            get { return _senderImageUrl; }
            set { SetProperty(ref _senderImageUrl, value); }
        }

        string _senderFullname;
        public string SenderFullname
        {
            get { return _senderFullname; }
            set { SetProperty(ref _senderFullname, value); }
        }

        /// <summary>
        /// Not nullable here, unlike the reaction type on the filter and group view models, so it
        /// holds the enum's default value until set.
        /// </summary>
        PostAndCommentReactionTypeSdo _reactionType;
        public PostAndCommentReactionTypeSdo ReactionType
        {
            get { return _reactionType; }
            set { SetProperty(ref _reactionType, value); }
        }
    }
}
