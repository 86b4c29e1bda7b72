using System;

namespace Eltaria.DataObject.Post.Edit
{
    /// <summary>
    /// Requete pour supprimer un post
    /// </summary>
    public class PostDeleteRequestSdo
    {
        #region Constructors

        /// <summary>
        /// Parameterless constructor, for serializers and object initializers.
        /// </summary>
        public PostDeleteRequestSdo() { }

        /// <summary>
        /// Unlike the edit request, PostId is required here.
        /// </summary>
        public PostDeleteRequestSdo(Guid copId, Guid userId, Guid postId, bool isAdmin)
        {
            CopId = copId;
            UserId = userId;
            IsAdmin = isAdmin;
            PostId = postId;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Id de l'utilisateur qui veut supprimer le post
        /// </summary>
        public Guid UserId { get; set; }

        /// <summary>
        /// Id de la copie sur laquelle se supprime le post.
        /// </summary>
        public Guid CopId { get; set; }

        /// <summary>
        /// L'identifiant du post à supprimer.
        /// </summary>
        public Guid PostId { get; set; }

        /// <summary>
        /// Indique s'il s'agit uniquement de supprimer dans le calque de l'admin.
        /// </summary>
        public bool IsAdmin { get; set; }

        #endregion
    }
}
