using System;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.Badge
{
    /// <summary>
    /// Requête ApiV2 pour supprimer le lien d'un badge pour un user
    /// </summary>
    public class RemoveUserBadgeRequestPcl
    {
        /// <summary>
        /// Id du Badge
        /// </summary>
        public Guid BadId { get; set; }

        /// <summary>
        /// Id du User que l'on veut retirer
        /// </summary>
        public Guid UsrId { get; set; }
        /// <summary>
        /// niveau
        /// </summary>
        public int Level { get; set; } = 1;
    }
}
