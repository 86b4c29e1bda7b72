/*
 * A social action done message for a comment. It adds the comment count and the comment view
 * model, both set after construction.
 */
using Eltaria.Mobile.Core.ViewModels.SubViewModels.Comments;

namespace Eltaria.Mobile.Core.Messenging.SocialActions
{
    public class CommentDoneMessage : SocialActionDoneMessage
    {
        public CommentDoneMessage(object sender) : base(sender)
        {
        }

        public int CommentNumber { get; set; }
        public CommentViewModel Comment { get; set; }
    }
}
