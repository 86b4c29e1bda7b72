/*
 * Carries a comment view model after its reaction changed. The comment is set after construction
 * and is null until then.
 */
using MvvmCross.Plugin.Messenger;
using Eltaria.Mobile.Core.ViewModels.SubViewModels.Comments;

namespace Eltaria.Mobile.Core.Messenging.SocialActions
{
    public class UpdateCommentReactionDone : MvxMessage
    {
        public UpdateCommentReactionDone(object sender) : base(sender)
        {
        }

        public CommentViewModel Comment { get; set; }
    }
}
