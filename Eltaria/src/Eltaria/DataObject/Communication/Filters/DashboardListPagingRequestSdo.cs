using System;
using System.Collections.Generic;

namespace Eltaria.DataObject.Communication.Filters
{
    public class DashboardListPagingRequestSdo
    {
        /// <summary>
        /// Nombre d'enregistrement par page
        /// </summary>
        public int Count { get; set; } = 5;

        /// <summary>
        /// Numéro de la page
        /// </summary>
        public int Page { get; set; } = 1;

        /// <summary>
        /// Debut de la période de recherche
        /// </summary>
        public DateTime StartInterval { get; set; }

        /// <summary>
        /// Fin de la période de recherche
        /// </summary>
        public DateTime EndInterval { get; set; }

        /// <summary>
        /// Liste des filtres
        /// </summary>
        public List<DashboardListFilterSdo> FilteringList { get; set; }
        
        /// <summary>
        /// Liste des champs sur lesquels le trie est appliqué
        /// </summary>
        public List<DashboardListSortingSdo> SortingList { get; set; }
    }
}
