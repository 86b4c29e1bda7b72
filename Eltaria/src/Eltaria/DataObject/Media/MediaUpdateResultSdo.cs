namespace Eltaria.DataObject.Media
{
    using System;

    /// <summary>
    /// Result of a media update. ShortId is always set, while MediaId and ExternalUrl may be
    /// absent.
    /// </summary>
    public class MediaUpdateResultSdo
    {
        #region Properties

        /// <summary>
        /// Final Url, identify resource permanently. Provided in all cases.
        /// </summary>
        public string ShortId { get; set; }

        /// <summary>
        /// Nullable, so callers must handle a result without an identifier.
        /// </summary>
        public Guid? MediaId { get; set; }

        /// <summary>
        /// Not define if a file has been uploaded
        /// </summary>
        public string ExternalUrl { get; set; }

        #endregion Properties
    }
}
