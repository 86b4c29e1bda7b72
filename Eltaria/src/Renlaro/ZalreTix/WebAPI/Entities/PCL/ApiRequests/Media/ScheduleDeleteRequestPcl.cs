using System;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.Media
{
    /// <summary>
    /// Requete utilisé pour la planification de la suppression des medias qui ne sont pas publiés.
    /// </summary>
    public class ScheduleDeleteRequestPcl
    {
        /// <summary>
        /// Media id
        /// </summary>
        public Guid MediaId { get; set; }
    }
}
