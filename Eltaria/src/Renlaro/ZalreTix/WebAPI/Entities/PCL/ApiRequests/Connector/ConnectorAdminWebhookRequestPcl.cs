using Eltaria.DataObject.Connector;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.Connector
{
    /// <summary>
    /// Requete pour la connexion au webhook<para/>Ce webhook est utiliser pour qu'un user non encore identifier puisse utiliser une request Api avec Query
    /// </summary>
    public class ConnectorAdminWebhookRequestPcl
    {
        /// <summary>
        /// Objet Contenant les données de connection
        /// </summary>
        public ConnectorConfigSdo ConfigItem { get; set; }
    }
}
