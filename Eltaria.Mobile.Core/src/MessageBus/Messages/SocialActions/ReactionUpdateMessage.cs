/*
 * A social action message that records whether a post is liked, with the reaction given as an enum
 * or as a string.
 */
using Eltaria.DataObject.Post;
using Eltaria.DataObject.SocialNetwork;
using System;
using System.Threading.Tasks;

namespace Eltaria.Mobile.Core.MessageBus.Messages.SocialActions
{
    public class ReactionUpdateMessage : SocialActionMessage
    {
        #region Constructors

        //Keeping this one private because we don't want to allow instantiation without explicit boolean state
        private ReactionUpdateMessage(object sender, SocialNetworkNameSdo targetNetworkType, EltariaPostSdo post, Guid? channelId, PostAndCommentReactionTypeSdo? reactionType) :
            base(sender, targetNetworkType, post, channelId)
        {

        }

        /// <summary>
        /// The reactionType passed to the private constructor is dropped there, so it is assigned
        /// again here. ResultAction is an optional callback that receives the result message.
        /// </summary>
        public ReactionUpdateMessage(object sender, bool isLiked, EltariaPostSdo post, SocialNetworkNameSdo targetNetwork, Guid? channelId, PostAndCommentReactionTypeSdo? reactionType, Func<SocialActionResultMessage, Task> resultAction = null) : this(sender, targetNetwork, post, channelId, reactionType)
        {
            this.IsLiked = isLiked;
            this.ResultAction = resultAction;
            this.ReactionType = reactionType;
        }

        /// <summary>
        /// This overload skips the private constructor. ReactionType and ResultAction stay null,
        /// and only ReactionTypeString holds the reaction.
        /// </summary>
        public ReactionUpdateMessage(object sender, bool isLiked, EltariaPostSdo post, SocialNetworkNameSdo targetNetwork, Guid? channelId, string reactionTypeString) : base(sender, targetNetwork, post, channelId)
        {
            this.IsLiked = isLiked;
            this.ReactionTypeString = reactionTypeString;
        }

        #endregion

        #region Properties

        public bool IsLiked { get; set; }

        public PostAndCommentReactionTypeSdo? ReactionType { get; set; }

        public string ReactionTypeString { get; set; }

        public Func<SocialActionResultMessage, Task> ResultAction { get; set; }
        #endregion
    }
}
