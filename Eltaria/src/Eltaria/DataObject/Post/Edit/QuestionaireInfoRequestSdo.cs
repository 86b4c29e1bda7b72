using Eltaria.DataObject.Collaboration.Copy;
using System;

namespace Eltaria.DataObject.Post.Edit
{
    /// <summary>
    /// Parameters when searching for infos about a survey used for responding
    /// </summary>
    public class QuestionaireInfoRequestSdo
    {
        #region Constructors

        /// <summary>
        /// Parameterless constructor, for serializers and object initializers.
        /// </summary>
        public QuestionaireInfoRequestSdo() { }

        /// <summary>
        /// responderId is optional and defaults to null when it is not given.
        /// </summary>
        public QuestionaireInfoRequestSdo(Guid copId, Guid userId, Guid postId, string currentUserCulture, bool isAdmin, Guid? responderId = null)
        {
            CopId = copId;
            UserId = userId;
            IsAdmin = isAdmin;
            PostId = postId;
            CurrentUserCulture = currentUserCulture;
            ResponderId = responderId;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Id de l'utilisateur qui cherche les infos
        /// </summary>
        public Guid UserId { get; set; }

        /// <summary>
        /// Id de la copie sur laquelle l'utilisateur effectue la recherche
        /// </summary>
        public Guid CopId { get; set; }

        /// <summary>
        /// Id du post (ou la recherche est effectué)
        /// </summary>
        public Guid PostId { get; set; }

	    /// <summary>
        /// Indique si la recherche d'info se fait depuis l'admin.
        /// </summary>
        public bool IsAdmin { get; set; }

        public string CurrentUserCulture { get; set; }

        /// <summary>
        /// Optional. It is kept apart from UserId, the user making the request.
        /// </summary>
        public Guid? ResponderId { get; set; }
        #endregion
    }
}
