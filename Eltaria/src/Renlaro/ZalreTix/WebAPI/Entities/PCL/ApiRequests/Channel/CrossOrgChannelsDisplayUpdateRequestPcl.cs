using System;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.Channel
{
    /// <summary>
    /// Requette de base pour l'update d'un channel, permet de mettre a jours si le channel cross Whitelabel doit etre affiché
    /// </summary>
    public class CrossOrgChannelsDisplayUpdateRequestPcl
    {
        /// <summary>
        /// Id du Channel concerné
        /// </summary>
        public Guid ChaId { get; set; }

        /// <summary>
        /// Nouvelle valeur
        /// </summary>
        public bool IsDisplayed { get; set; }
    }
}
