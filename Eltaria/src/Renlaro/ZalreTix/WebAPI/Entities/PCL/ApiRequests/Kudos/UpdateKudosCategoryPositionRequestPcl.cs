using System;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.Kudos
{
    /// <summary>
    /// Moves a kudos category to WantedPosition.
    /// </summary>
    public class UpdateKudosCategoryPositionRequestPcl
    {
        /// <summary>
        /// Guid de la categorie
        /// </summary>
        public Guid CategoryId { get; set; }

        /// <summary>
        /// positin souhaitée
        /// </summary>
        public int WantedPosition { get; set; }
    }
}
