using System;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.Badge
{
    /// <summary>
    /// Requete pour ajouter un user qui serai débloqué par nos soins et pas une action<para/>
    /// </summary>
    public class AddUserBadgeRequestPcl
    {
        /// <summary>
        /// Id du Badge
        /// </summary>
        public Guid BadId { get; set; }

        /// <summary>
        /// Id du User Concerné par le unlock
        /// </summary>
        public Guid UsrId { get; set; }
        /// <summary>
        /// niveau
        /// </summary>
        public int Level { get; set; } = 1;
    }
}
