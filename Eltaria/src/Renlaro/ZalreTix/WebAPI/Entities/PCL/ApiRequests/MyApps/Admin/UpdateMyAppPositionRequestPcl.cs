namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.MyApps.Admin
{
    using System;

    /// <summary>
    /// Representing the PCL request boby.
    /// </summary>
    public class UpdateMyAppPositionRequestPcl
    {
        /// <summary>
        /// Gets or sets the app identifier.
        /// </summary>
        public Guid MyaId { get; set; }

        /// <summary>
        /// Gets or sets the wanted position.
        /// </summary>
        public int WantedPosition { get; set; }

        /// <summary>
        /// Gets or sets the category identifier.
        /// </summary>
        public Guid CatId { get; set; }
    }
}
