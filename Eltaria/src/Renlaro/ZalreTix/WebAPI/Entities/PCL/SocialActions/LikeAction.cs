/*
 * Describes a reaction on a post for a target network; IsRemove marks that the reaction is being
 * taken back.
 */
using System;
using Eltaria.DataObject.Enums;
using Eltaria.DataObject.Post;
using Eltaria.DataObject.SocialNetwork;


namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.SocialActions
{
    public class LikeAction
    {
        public Guid PostId { get; set; }

        public SocialNetworkNameSdo TargetNetworkType { get; set; }

        public Guid? ChannelId { get; set; }

        public Eltaria.DataObject.ApiClients.ActionContextSdo Context { get; set; }

        [Obsolete("Plus du tout utilisé")]
        public Guid? PscId { get; set; }

        public string ReactionType { get; set; }

        /// <summary>
        /// Defaults to ThumbsUp when a client sends no like type.
        /// </summary>
        public PostAndCommentReactionTypeSdo LikeType { get; set; } = PostAndCommentReactionTypeSdo.ThumbsUp;

        public bool IsRemove { get; set; }

        /// <summary>
        /// Starts at 1 unless the caller sets another version.
        /// </summary>
        public int Version { get; set; } = 1;
    }
}
