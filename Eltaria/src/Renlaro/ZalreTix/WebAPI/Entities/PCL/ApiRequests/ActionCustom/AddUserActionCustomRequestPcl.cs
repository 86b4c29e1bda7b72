using System;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.ActionCustom
{
    /// <summary>
    /// Requete pour ajouter un user qui serai débloqué par nos soins et pas une action<para/>
    /// </summary>
    public class AddUserActionCustomRequestPcl
    {

        /// <summary>
        /// Id du User Concerné par le unlock
        /// </summary>
        public Guid UsrId { get; set; }
    }
}
