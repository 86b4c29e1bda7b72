using System;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.Communication
{
    /// <summary>
    /// Requête de demande de statistiques de communication du dashboard
    /// </summary>
    public class CommunicationStatRequestPcl
    {
        /// <summary>
        /// Valeur de la borne de début de l'intervalle du filtre temporelle, optionnelle.
        /// S'il les bornes de l'intervalle ne sont pas renseignée, alors pas de filtrage temporelle
        /// </summary>
        public DateTime StartInterval { get; set; } = DateTime.UtcNow.AddMonths(-1);

        /// <summary>
        /// Valeur de la borne de fin de l'intervalle du filtre temporelle, optionnelle
        /// S'il les bornes de l'intervalle ne sont pas renseignée, alors pas de filtrage temporelle
        /// </summary>
        public DateTime EndInterval { get; set; } = DateTime.UtcNow;
    }
}
