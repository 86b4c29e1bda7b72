using System;

namespace Eltaria.DataObject.Post.Edit
{
    /// <summary>
    /// Pinning settings for the desktop feed and for the MyEltaria mobile pin.
    /// </summary>
    public class PostHighlightingInfoSdo
    {
        #region Properties

        /// <summary>
		/// Indique si le poste est mis en avant pinné sur la page principale (navigation PC).
		/// </summary>
		public bool IsPinned { get; set; }
        /// <summary>
        /// Date de debut pour la mise en avant PC dans le defilement principal.
        /// </summary>
        public DateTime? PinStartDate { get; set; }
        /// <summary>
        /// Date de fin pour la mise en avant PC dans le defilement principal.
        /// </summary>
        public DateTime? PinEndDate { get; set; }

        /// <summary>
        /// Indique si le poste est mis en avant pinné dans l'application mobile.
        /// </summary>
        public bool IsPinnedToMyEltaria { get; set; }

        /// <summary>
        /// Date de debut pour la mise en avant MyEltaria.
        /// </summary>
        public DateTime? MyEltariaPinStartDate { get; set; }

        /// <summary>
        /// Date de fin pour la mise en avant MyEltaria.
        /// </summary>
        public DateTime? MyEltariaPinEndDate { get; set; }

        /// <summary>
        /// Indique à partir de quel écran de l'application mobile le pin MyEltaria est visible.
        /// </summary>
        public PostSocMyEltariaDisplaySdo MyEltariaDisplay { get; set; }

        #endregion
    }
}
