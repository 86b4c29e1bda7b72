using Eltaria.DataObject.Newsletter;
using System;
using System.Collections.Generic;

namespace Eltaria.DataObject.Communication.Filters
{
    public class ConfigListPagingRequestSdo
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
        /// Liste des filtres
        /// </summary>
        public List<NlConfigListFilterSdo> FilteringList { get; set; }
        
        /// <summary>
        /// Liste des champs sur lesquels le trie est appliqué
        /// </summary>
        public List<NlConfigListSortingSdo> SortingList { get; set; }


        /// <summary>
        /// The setter is internal, so code outside this assembly cannot set it. Newtonsoft.Json by
        /// default does not fill non-public setters.
        /// </summary>
        public Guid RuleId { get; internal set; }
    }
}
