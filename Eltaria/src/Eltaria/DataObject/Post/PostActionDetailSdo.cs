/*
 * Describes one social action on a post: its network and display name, the action type, a reaction
 * label and text, plus flags for highlighting, share-link mode, completion and scheduling.
 */
using Eltaria.DataObject.SocialActions;
using Eltaria.DataObject.SocialNetwork;

namespace Eltaria.DataObject.Post
{
    public class PostActionDetailSdo
    {
        public SocialNetworkNameSdo Network { get; set; }
        public string NetworkDisplayName { get; set; }
        public SocialActionTypeSdo ActionType { get; set; }
        public string ReactionType { get; set; }
        public string Text { get; set; }
        public bool IsHighlighted { get; set; }

        public bool IsShareLinkNoChoice { get; set; }
        public bool ActionIsDone { get; set; }
        public bool ActionIsScheduled { get; set; }
    }
}
