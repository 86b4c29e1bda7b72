using Eltaria.DataObject.Collaboration.Copy;
using System;

namespace Eltaria.DataObject.Post.Edit
{
    /// <summary>
    /// Parameters when asking for the edit of a post
    /// </summary>
    public class PostEditRequestSdo
    {
        #region Constructors

        /// <summary>
        /// Parameterless constructor, for serializers and object initializers.
        /// </summary>
        public PostEditRequestSdo() { }

        /// <summary>
        /// Pass a null postId to request the creation of a new post.
        /// </summary>
        public PostEditRequestSdo(Guid copId, Guid userId, Guid? postId, bool isAdmin)
        {
            CopId = copId;
            UserId = userId;
            IsAdmin = isAdmin;
            PostId = postId;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Id de l'utilisateur qui veut modifier le post
        /// </summary>
        public Guid UserId { get; set; }

        /// <summary>
        /// Id de la copie sur laquelle l'utilisateur modifie le post
        /// </summary>
        public Guid CopId { get; set; }

        /// <summary>
        /// Id du post.
        /// </summary>
        public Guid? PostId { get; set; }

        /// <summary>
        /// Indique si la demande est faite depuis l'admin.
        /// </summary>
        public bool IsAdmin { get; set; }

        /// <summary>
        /// Not set by the constructors. It must be assigned separately.
        /// </summary>
        public string CurrentUserCulture { get; set; }

        public string UserUiCulture { get; set; }

        /// <summary>
        /// A post counts as existing as soon as PostId has a value, even Guid.Empty.
        /// </summary>
        public bool IsExisting => PostId.HasValue;

        #endregion
    }
}
