using System;
namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.Kudos
{
    /// <summary>
    /// Moves a kudos to WantedPosition, optionally within a category.
    /// </summary>
    public class UpdateKudosPositionRequestPcl
    {
        /// <summary>
        /// Guid du kudo
        /// </summary>
        public Guid KudosId { get; set; }

        ///<summary>
        /// Guid de la categorie
        /// </summary>
        public Guid? CategoryId { get; set; }
        /// <summary>
        /// positin souhaitée
        /// </summary>
        public int WantedPosition { get; set; }
    }
}
