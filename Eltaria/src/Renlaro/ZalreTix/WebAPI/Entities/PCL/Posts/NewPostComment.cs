using System;
using System.Collections.Generic;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.Posts
{
    #region NewPostComment
    /// <summary>
    /// New comment on a post; PscId and ChannelId are optional.
    /// </summary>
    public class NewPostComment
    {
        public Guid? PscId { get; set; }

        public Guid PostId { get; set; }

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
        /// For logging. It includes the full comment text, and MediaIds is left out.
        /// </summary>
        public override string ToString()
        {
            return "NewPostComment[PostId: " + this.PostId.ToString() + "||PscId: " + this.PscId.ToString() + "||CommentContent: " + this.CommentContent + "||ChannelId:" + this.ChannelId.ToString() + "]";
        }
    }
    #endregion
}
