/*
 * A social action done message for a reaction. Reaction is nullable, so it can be empty while
 * IsLiked and ReactionString are set.
 */
using Eltaria.DataObject.Post;

namespace Eltaria.Mobile.Core.Messenging.SocialActions
{
    public class ReactionDoneMessage : SocialActionDoneMessage
    {
        public ReactionDoneMessage(object sender) : base(sender)
        {
        }

        public bool IsLiked { get; set; }
        public PostAndCommentReactionTypeSdo? Reaction { get; set; }
        public string ReactionString { get; set; }
    }
}
