using Eltaria.DataObject.Theme;
using System;

namespace Eltaria.DataObject.Post.Edit
{
    /// <summary>
    /// Parameters when asking to save a theme
    /// </summary>
    public class ThemeSaveRequestSdo
    {
        #region Constructors

        /// <summary>
        /// Parameterless constructor, for serializers and object initializers.
        /// </summary>
        public ThemeSaveRequestSdo() { }

        /// <summary>
        /// Stores the theme reference as given, without copying it.
        /// </summary>
        public ThemeSaveRequestSdo(Guid copId, Guid userId, ThemeTemplateSdo entity)
        {
            CopId = copId;
            UserId = userId;
            ThemeEntity = entity;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Id de l'utilisateur qui veut enregistrer le thème
        /// </summary>
        public Guid UserId { get; set; }

        /// <summary>
        /// Id de la copie sur laquelle l'utilisateur modifie le thème
        /// </summary>
        public Guid CopId { get; set; }

        /// <summary>
        /// The theme template to be saved.
        /// </summary>
        public ThemeTemplateSdo ThemeEntity { get; set; }

        #endregion
    }
}
