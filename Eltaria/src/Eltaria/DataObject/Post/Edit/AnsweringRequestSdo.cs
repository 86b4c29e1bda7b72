using Eltaria.DataObject.ApiClients;
using System;

namespace Eltaria.DataObject.Post.Edit
{
    /// <summary>
    /// One answer chosen by a user for one question of a post.
    /// </summary>
    public class AnsweringRequestSdo
    {
        #region Constructors

        /// <summary>
        /// Parameterless constructor, for serializers and object initializers.
        /// </summary>
        public AnsweringRequestSdo() { }

        /// <summary>
        /// Each argument is stored in the property of the same name.
        /// </summary>
        public AnsweringRequestSdo(
            Guid copId, Guid userId, bool isAdmin, Guid postId, Guid questionId, Guid userAnswerId, DeviceName? deviceName, Guid? responderId)
        {
            CopId = copId;
            UserId = userId;
            IsAdmin = isAdmin;
            QuestionId = questionId;
            UserAnswerId = userAnswerId;
            PostId = postId;
            ResponderId = responderId;
            DeviceName = deviceName;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Id de l'utilisateur qui répond
        /// </summary>
        public Guid UserId { get; set; }

        /// <summary>
        /// CopId défini sur un post et non sur une réponse
        /// </summary>
        public Guid CopId { get; set; }

        /// <summary>
        /// Id de la question
        /// </summary>
        public Guid QuestionId { get; set; }

        /// <summary>
        /// Identifiant de la réponse choisie à cette question.
        /// </summary>
        public Guid UserAnswerId { get; set; }

        /// <summary>
        /// Optional, and kept apart from UserId.
        /// </summary>
        public Guid? ResponderId { get; set; }

        public bool IsAdmin { get; set; }
        public Guid PostId { get; set; }

        /// <summary>
        /// Null when the device is not known.
        /// </summary>
        public DeviceName? DeviceName { get; set; }
        #endregion
    }
}
