/*
 * Returns the outcome of an upload: the media id, short id, version and URLs, plus a success flag.
 * Both URL properties start as an empty string rather than null. MediaVersion and MediaShortId
 * start as null until they are assigned.
 */
namespace Eltaria.DataObject.Media
{
    using System;

    public class UploadResultSdo
    {
        #region Properties

        public string MediaVersion { get; set; }

        public string MediaDownloadUrl { get; set; } = "";

        public Guid MediaId { get; set; }

        /// <summary>
        /// Mandatory on runtime
        /// </summary>
        public string MediaShortId { get; set; }

        /// <summary>
        /// Mandatory on runtime
        /// </summary>
        public string MediaUrl { get; set; } = "";

        public bool success { get; set; }

        #endregion Properties
    }
}
