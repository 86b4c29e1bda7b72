using System;

namespace Eltaria.DataObject.WebAPI.ApiRequests.UserSynchronizationProcess
{
    /// <summary>
    /// Url for download the generated import log file.
    /// </summary>
    public class UserSynchronizationProcessGetReportDownloadSdo
    {
        /// <summary>
        /// the download link with a SAS token generated to access to the file in the temporary container.
        /// </summary>
        public Uri DownloadLink { get; set; }
    }
}
