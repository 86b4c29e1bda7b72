using System;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.Audience
{
    /// <summary>
    /// Requête de demande de suppression d'une audience
    /// </summary>
    public class AudienceRemoveRequestPcl
    {
        /// <summary>
        /// Id de la règle à utiliser en remplacement
        /// </summary>
        public Guid? ReplacementRuleId { get; set; }
    }
}
