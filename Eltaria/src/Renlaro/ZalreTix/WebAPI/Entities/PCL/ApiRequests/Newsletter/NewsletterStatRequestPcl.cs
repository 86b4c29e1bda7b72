namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.Newsletter
{
    using System;

    /// <summary>
    /// Request de stat de Newsletter
    /// </summary>
    public class NewsletterStatRequestPcl
    {
        /// <summary>
        /// Date de début de l'intervale
        /// </summary>
        public DateTime StartInterval { get; set; } = DateTime.UtcNow.AddMonths(-1);

        /// <summary>
        /// Date de fin de l'intervale
        /// </summary>
        public DateTime EndInterval { get; set; } = DateTime.UtcNow;

        /// <summary>
        /// Identifiant de l'envoi
        /// </summary>
        public Guid DeliveryId { get; set; }
    }
}
