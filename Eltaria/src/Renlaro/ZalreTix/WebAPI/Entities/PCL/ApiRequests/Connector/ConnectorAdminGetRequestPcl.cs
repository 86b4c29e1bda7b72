using System;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.Connector
{
    /// <summary>
    /// Requete pour viser un connecteur
    /// </summary>
    public class ConnectorAdminGetRequestPcl
    {
        /// <summary>
        /// Id du connecteur pour lequel on veut voir un graphique d'activité
        /// </summary>
        public Guid ConnectionId { get; set; }
    }
}
