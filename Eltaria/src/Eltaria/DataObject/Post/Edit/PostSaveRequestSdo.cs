using Eltaria.DataObject.ApiClients;
using System;

namespace Eltaria.DataObject.Post.Edit
{
    /// <summary>
    /// Parameters when asking to save a post
    /// </summary>
    public class PostSaveRequestSdo
    {
        #region Constructors

        /// <summary>
        /// Parameterless constructor, for serializers and object initializers.
        /// </summary>
        public PostSaveRequestSdo() { }

        /// <summary>
        /// This is the only place DeviceName and DisplayType get a value, because both are
        /// read-only.
        /// </summary>
        public PostSaveRequestSdo(Guid copId, Guid userId, Guid postId, bool isAdmin, DeviceName deviceName, PostDisplayTypeSdo displayType)
        {
            CopId = copId;
            UserId = userId;
            IsAdmin = isAdmin;
            DeviceName = deviceName;
            DisplayType = displayType;
            PostId = postId;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Id de l'utilisateur qui veut enregistrer le post
        /// </summary>
        public Guid UserId { get; set; }

        /// <summary>
        /// Id de la copie sur laquelle l'utilisateur modifie le post
        /// </summary>
        public Guid CopId { get; set; }

        /// <summary>
        /// Url permalink for sub-pages (Show Brick)
        /// </summary>
        public string Permalink { get; set; }

        public Guid PostId { get; set; }

        /// <summary>
        /// Indique si la demande est faite depuis l'admin.
        /// </summary>
        public bool IsAdmin { get; set; }

        /// <summary>
        /// Get-only. It is not set by the parameterless constructor or by object initializers.
        /// </summary>
        public DeviceName DeviceName { get; }

        public PostDisplayTypeSdo DisplayType { get; }

        /// <summary>
        /// Defaults to "en" when no culture is given.
        /// </summary>
        public string UserCulture { get; set; } = "en";

        public string UserFullName { get; set; }

        #endregion
        
        #region Action

        /// <summary>
        /// Type d'action de sauvegarde: sauvegarde standard, publication ou brouillon
        /// </summary>
        public PostSaveActionTypeSdo SaveAction { get; set; }

        /// <summary>
        /// These helpers only read SaveAction. They change nothing.
        /// </summary>
        public bool IsPublishAsked() => SaveAction.IsPublishing();

        public bool IsDraftAsked() => SaveAction.IsDraft();

        /// <summary>
        /// Preview has no extension helper, so it is compared to the enum directly.
        /// </summary>
        public bool IsPreviewAsked() => SaveAction == PostSaveActionTypeSdo.Preview;

        public bool IsWaitingValidationAsked() => SaveAction.IsWaitingValidation();

        #endregion
    }
}
