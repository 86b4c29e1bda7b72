using System;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.ActionCustom
{
    /// <summary>
    /// Requete pour remover un ActionType Custom<para/>
    /// </summary>
    public class RemoveActionCustomRequestPcl
    {
        /// <summary>
        /// Guid de l'ActionType Custom à removerr
        /// </summary>
        public Guid AtmId { get; set; }
    }
}
