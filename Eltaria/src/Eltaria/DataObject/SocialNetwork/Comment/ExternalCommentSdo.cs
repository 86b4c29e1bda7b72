/*
 * One comment fetched from an external network, with its author, edit state, likes and the current
 * user's relation to it. TotalLikes and TotalFirstLevelSubComments are separate counts, not
 * derived from Likes or any loaded list. ActorId is stored alongside the Actor object.
 */
using System;
using System.Collections.Generic;
using Eltaria.DataObject.SocialNetwork.Like;

namespace Eltaria.DataObject.SocialNetwork.Comment
{
    public class ExternalCommentSdo
    {
        public ExternalCommentSdo()
        {
        }
        public string Id { get; set; }
        public string Key { get; set; }
        public string Text { get; set; }
        public string ImageUrl { get; set; }
        public DateTime CreatedDateTime { get; set; }
        public bool IsModified { get; set; }
        public string ActorId { get; set; }
        public ExternalCommentActorSdo Actor { get; set; }
        public int TotalFirstLevelSubComments { get; set; }
        public List<ExternalLikeSdo> Likes { get; set; }
        public bool CanEdit { get; set; }
        public bool IsAuthor { get; set; }
        public bool IsCurrentUserComment { get; set; }
        public int TotalLikes { get; set; }
        public string CurrentUserReactionType { get; set; }

        /// <summary>
        /// True only when CurrentUserReactionType holds a non-blank value, so null, "" and "  " all
        /// mean no reaction.
        /// </summary>
        public bool CurrentUserHasReacted() {
            return !String.IsNullOrWhiteSpace(CurrentUserReactionType);
        }
    }
}
