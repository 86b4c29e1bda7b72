namespace Eltaria.DataObject.Media
{
    using System;

    /// <summary>
    /// Represents a media track last position persisted in the database
    /// </summary>
    public class MediaTrackLastPositionExportDataSdo
    {
        /// <summary>
        /// Identifies which media the stored position belongs to.
        /// </summary>
        public Guid MedId { get; set; }

        public MediaTrackLastPositionSdo Data { get; set; }
    }
}
