using Eltaria.DataObject.Collaboration.Copy;
using System;

namespace Eltaria.DataObject.Post.Edit
{
    /// <summary>
    /// Parameters when searching for infos about a survey
    /// </summary>
    public class SurveyInfoRequestSdo
    {
        #region Constructors

        /// <summary>
        /// Parameterless constructor, for serializers and object initializers.
        /// </summary>
        public SurveyInfoRequestSdo() { }

        /// <summary>
        /// The argument order differs from QuestionaireInfoRequestSdo: responderId comes third
        /// here.
        /// </summary>
        public SurveyInfoRequestSdo(Guid copId, Guid userId, Guid? responderId, Guid postId, string currentUserCulture, bool isAdmin)
        {
            CopId = copId;
            UserId = userId;
            ResponderId = responderId;
            IsAdmin = isAdmin;
            PostId = postId;
            CurrentUserCulture = currentUserCulture;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Id de l'utilisateur qui cherche les infos
        /// </summary>
        public Guid UserId { get; set; }

        /// <summary>
        /// A public field, not a property. Serializers that only handle properties skip it.
        /// </summary>
        public Guid? ResponderId;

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

        /// <summary>
        /// Culture used to resolve the survey texts.
        /// </summary>
        public string CurrentUserCulture { get; set; }

        #endregion
    }
}
