namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.Newsletter
{
    using System;
    using Eltaria.DataObject.Newsletter;

    /// <summary>
    /// The newsletter delivery state request.
    /// </summary>
    public class NewsletterDeliveryStateRequestPcl
    {
        /// <summary>
        /// Gets or sets the newsletter identifier.
        /// </summary>
        public Guid NlId { get; set; }

        /// <summary>
        /// Gets or sets the schedule infos.
        /// </summary>
        public NewsletterScheduleInfosSdo ScheduleInfos { get; set; }
    }
}
