using System;
using System.Collections.Generic;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.Kudos
{
    /// <summary>
    /// Requete pour filtrer des utilisateur et ne recuperer que ceux compatible avec le kudo et pour le current user<para/>
    /// </summary>
    public class FilterUserRequestPcl
    {
        /// <summary>
        /// Liste des utilisateurs dont on veut extraire seulement les user valide pour les kudos
        /// </summary>
        public List<Guid> UserIds { get; set; }
    }
}
