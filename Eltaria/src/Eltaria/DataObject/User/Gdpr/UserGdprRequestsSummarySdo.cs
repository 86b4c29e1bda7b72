/*
 * A user's GDPR state: the deletion mode plus the latest deletion and data-download requests, with
 * computed flags for what the user can do next.
 */
using System;

namespace Eltaria.DataObject.User.Gdpr
{
    public class UserGdprRequestsSummarySdo
    {
        public UserGdprRequestsSummarySdo()
        { }

        public PrivacyDeletionModeSdo DeletionMode { get; set; }
        public UserGdprRequestsSummaryItemSdo LastDeletionRequest { get; set; }
        public UserGdprRequestsSummaryItemSdo LastDownloadDataRequest { get; set; }
        /// <summary>
        /// These flags compare a nullable status, so they are false when there is no last request.
        /// For example, with no deletion request at all, CanSubmitNewDeletionRequest is true.
        /// </summary>
        public bool HasPendingDeletionRequest => LastDeletionRequest?.Status == GdprRequestStatusSdo.pending;
        public bool IsLastDeletionRequestRefused => LastDeletionRequest?.Status == GdprRequestStatusSdo.refused;
        public bool CanSubmitNewDeletionRequest => !HasPendingDeletionRequest;
        public bool DeletionModeHasAdminValidation => DeletionMode.HasAdminValidation();
        public bool DeletionModeIsEnabled => DeletionMode.IsEnabled();
        public bool HasRunningDownloadDataRequest => LastDownloadDataRequest?.Status == GdprRequestStatusSdo.accepted;
        /// <summary>
        /// A processed download counts as a result only until CreationDate plus
        /// DelayBeforeNewDownloadDataRequest, compared with DateTime.UtcNow. For example, created
        /// at 10:00 with a 24-hour delay, it lapses at 10:00 the next day. With the default zero
        /// delay, it never counts.
        /// </summary>
        public bool HasDownloadDataResult => LastDownloadDataRequest?.Status == GdprRequestStatusSdo.processed && DateTime.UtcNow < LastDownloadDataRequest.CreationDate.Add(DelayBeforeNewDownloadDataRequest);
        public bool CanSubmitNewDownloadDataRequest => !HasRunningDownloadDataRequest && !HasDownloadDataResult;

        public TimeSpan DelayBeforeNewDownloadDataRequest { get; set; }
        public string PrivacyPolicyGdprHtmlHelp { get; set; }
    }
}
