using System;
using System.Collections.Generic;
using Eltaria.DataObject.Communication.Filters;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.Communication
{
    /// <summary>
    /// Requête de demande de liste de communication du dashboard
    /// </summary>
    public class CommunicationListRequestPcl
    {
        /// <summary>
        /// Nombre d'items par page
        /// </summary>
        public int Count { get; set; } = 5;

        /// <summary>
        /// Page de résultat
        /// </summary>
        public int Page { get; set; } = 1;

        /// <summary>
        /// May be null. GetSdo replaces a null value with an empty list.
        /// </summary>
        public List<DashboardListFilterSdo> FilteringList { get; set; }

        public List<DashboardListSortingSdo> SortingList { get; set; }

        public Guid UserId { get; set; }

        /// <summary>
        /// Valeur de la borne de début de l'intervalle du filtre temporelle, optionnelle.
        /// S'il les bornes de l'intervalle ne sont pas renseignée, alors pas de filtrage temporelle
        /// </summary>
        public DateTime StartInterval { get; set; } = DateTime.UtcNow.AddMonths(-1);

        /// <summary>
        /// Valeur de la borne de fin de l'intervalle du filtre temporelle, optionnelle. 
        /// S'il les bornes de l'intervalle ne sont pas renseignée, alors pas de filtrage temporelle
        /// </summary>
        public DateTime EndInterval { get; set; } = DateTime.UtcNow;

        /// <summary>
        /// Caps only the upper end: 200 becomes 50. Zero and negative values are left as they are.
        /// </summary>
        public void Valid()
        {
            Count = Math.Min(Count, 50);
        }

        /// <summary>
        /// Null filter and sort lists become empty lists, so callers never receive null. UserId is
        /// not copied into the result.
        /// </summary>
        public DashboardListPagingRequestSdo GetSdo()
        {
            return new DashboardListPagingRequestSdo()
            {
                Count = Count,
                FilteringList = FilteringList ?? new List<DashboardListFilterSdo>(),
                Page = Page,
                SortingList = SortingList ?? new List<DashboardListSortingSdo>(),
                StartInterval = StartInterval,
                EndInterval = EndInterval
            };
        }
    }
}
