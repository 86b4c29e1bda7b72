using System;
using System.Collections.Generic;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.Posts
{
    #region EditPostComment

    /// <summary>
    /// Edit request for an existing comment.
    /// </summary>
    public class EditPostComment
    {
        public Guid? PscId { get; set; }

        public Guid PostId { get; set; }

        public Guid CommentId { get; set; }

        public string CommentContent { get; set; }

        public Guid? ChannelId { get; set; }

        /// <summary>
        /// Contexte d'origine de l'appel au cun api Post ( par ex "Publicwall", "PostDetail", "NetworkWall")
        /// </summary>
        public Eltaria.DataObject.ApiClients.ActionContextSdo Context { get; set; }

        /// <summary>
        /// List of media ids attached to the comment
        /// </summary>
        public List<Guid> MediaIds { get; set; }

        /// <summary>
        /// For logging. It includes the full comment text, and null PscId or ChannelId print as
        /// empty strings; MediaIds is left out.
        /// </summary>
        public override string ToString()
        {
            return "EditPostComment[PostId: " + PostId.ToString() + "||PscId: " + PscId.ToString() + "||CommentId: " + CommentId.ToString() + "||CommentContent: " + CommentContent + "||ChannelId:" + ChannelId.ToString() + "]";
        }
    }

    #endregion EditPostComment
}
