using System;
namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.Badge
{
    /// <summary>
    /// Moves a badge category to WantedPosition.
    /// </summary>
    public class UpdateBadgeCategoryPositionRequestPcl
    {
        /// <summary>
        /// Guid de la categorie à updater
        /// </summary>
        public Guid CatId { get; set; }

        /// <summary>
        /// Position souhaitée
        /// </summary>
        public int WantedPosition { get; set; }
    }
}
