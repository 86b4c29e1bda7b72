using System;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.Channel
{
    /// <summary>
    /// Requette ApiV2 pour le débuggage des channels, permet de définir le channel par défaut pour le whitelabel actuel
    /// </summary>
    public class AdminSetDefaultRequestPcl
    {
        /// <summary>
        /// Id du channel pour qui on veut le définir en channel par défaut
        /// </summary>
        public Guid ChaId { get; set; }
    }
}
