using System;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.ActionCustom
{
    /// <summary>
    /// Requête ApiV2 pour supprimer le lien d'un ActionCustom pour un user
    /// </summary>
    public class RemoveUserActionCustomRequestPcl
    {
        /// <summary>
        /// Id du User que l'on veut retirer
        /// </summary>
        public Guid UsrId { get; set; }
    }
}
