using System;
namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.Badge
{
    /// <summary>
    /// Moves a badge to WantedPosition within the category named by CatName.
    /// </summary>
    public class UpdateBadgePositionRequestPcl
    {
        /// <summary>
        /// Guid du badge à updater
        /// </summary>
        public Guid BadId { get; set; }

        /// <summary>
        /// Nom de la catégorie
        /// </summary>
        public string CatName { get; set; } = string.Empty;

        /// <summary>
        /// Position souhaitée
        /// </summary>
        public int WantedPosition { get; set; }
    }
}
