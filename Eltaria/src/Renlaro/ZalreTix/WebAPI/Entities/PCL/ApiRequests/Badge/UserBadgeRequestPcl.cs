using System;
using System.Collections.Generic;
using Eltaria.DataObject.Badge.Assignments;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.Badge
{
    /// <summary>
    /// Requete automatiquement généré de la liste des utilisatuer pour l'attribution de badge<para/>
    /// </summary>
    public class UserBadgeRequestPcl
    {
        /// <summary>
        /// Caps Count at 50. Level defaults to 0 here, while the add and remove badge requests
        /// default it to 1.
        /// </summary>
        public void Valid()
        {
            Count = Math.Min(Count, 50);
        }

        /// <summary>
        /// Nombre d'items par page
        /// </summary>
        public int Count { get; set; } = 50;
        /// <summary>
        /// Page de résultat
        /// </summary>
        public int Page { get; set; } = 1;
        /// <summary>
        /// Chaine de recherche
        /// </summary>
        public string Searchstr { get; set; } = "";
        /// <summary>
        /// Le Badge concerné
        /// </summary>
        public Guid BadId { get; set; }
        /// <summary>
        /// niveau
        /// </summary>
        public int Level { get; set; }

        /// <summary>
        /// May be null. The class does not replace null with an empty list.
        /// </summary>
        public List<BadgeAssignmentUsersFilterSdo> Filters { get; set; }
    }
}
