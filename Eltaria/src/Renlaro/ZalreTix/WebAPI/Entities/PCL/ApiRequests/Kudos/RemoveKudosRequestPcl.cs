using System;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.Kudos
{
    /// <summary>
    /// Requete pour remover un kudo
    /// </summary>
    public class RemoveKudosRequestPcl
    {
        /// <summary>
        /// Guid du kudos concerné
        /// </summary>
        public Guid KudosId { get; set; }
    }
}
