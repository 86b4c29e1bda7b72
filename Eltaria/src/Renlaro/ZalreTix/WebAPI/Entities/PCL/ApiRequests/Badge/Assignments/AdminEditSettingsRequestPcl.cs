using System;
using System.Collections.Generic;
using Eltaria.DataObject.Badge.UserGroups;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.Badge.Assignments
{
    /// <summary>
    /// Requete pour la Mise à jour ou l'ajout d'une regle de groupe pour l'attribution automatique des badges
    /// <para/>
    /// <para/>Avant d'éditer un Settings, il faudrait déjà le récupérer pour volontares ne pas faire les modifications et n'envoyer que sa requete
    /// </summary>
    public class AdminEditSettingsRequestPcl
    {
        /// <summary>
        /// Id du badge concerné
        /// </summary>
        public Guid BadId { get; set; }

        /// <summary>
        /// La liste des groupes de base de levels
        /// </summary>
        public List<BadgeUserGroupsSdo> Groups { get; set; }
    }
}
