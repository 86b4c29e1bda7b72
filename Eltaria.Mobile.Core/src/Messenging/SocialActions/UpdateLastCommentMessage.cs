/*
 * A social action done message carrying a comment count and a comment, the same extra members
 * CommentDoneMessage adds.
 */
using Eltaria.Mobile.Core.ViewModels.SubViewModels.Comments;

namespace Eltaria.Mobile.Core.Messenging.SocialActions
{
    public class UpdateLastCommentMessage : SocialActionDoneMessage
    {
        public UpdateLastCommentMessage(object sender) : base(sender)
        {
        }

        public int CommentNumber { get; set; }
        public CommentViewModel Comment { get; set; }
    }
}
