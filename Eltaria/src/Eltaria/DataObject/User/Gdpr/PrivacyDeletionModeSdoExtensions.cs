/*
 * Extension methods on the privacy deletion mode. They tell whether deletion is enabled and
 * whether it needs admin validation. They also read, from two static maps, the request status and
 * the success message key for a mode.
 */
using System.Collections.Generic;

namespace Eltaria.DataObject.User.Gdpr
{
    public static class PrivacyDeletionModeSdoExtensions
    {
        /// <summary>
        /// instant maps to accepted and request maps to pending. none, and any other mode without
        /// an entry, makes GetDeletionDemandState and GetDeletionMessageKey throw
        /// KeyNotFoundException, so check IsEnabled first.
        /// </summary>
        private static Dictionary<PrivacyDeletionModeSdo, GdprRequestStatusSdo> deletionStatusMap = new Dictionary<PrivacyDeletionModeSdo, GdprRequestStatusSdo>
        {
            { PrivacyDeletionModeSdo.instant, GdprRequestStatusSdo.accepted },
            { PrivacyDeletionModeSdo.request, GdprRequestStatusSdo.pending },
        };

        private static Dictionary<PrivacyDeletionModeSdo, string> deletionMessageMap = new Dictionary<PrivacyDeletionModeSdo, string>
        {
            { PrivacyDeletionModeSdo.instant, "FRONT_DELETIONDEMANDS_SUCCESS_DELETING" },
            { PrivacyDeletionModeSdo.request, "FRONT_DELETIONDEMANDS_SUCCESS_PENDING" },
        };

        public static bool IsDisabled(this PrivacyDeletionModeSdo pdm) => PrivacyDeletionModeSdo.none == pdm;
        public static bool IsEnabled(this PrivacyDeletionModeSdo pdm) => PrivacyDeletionModeSdo.none != pdm;
        /// <summary>
        /// Only request counts as needing admin validation; instant does not.
        /// </summary>
        public static bool HasAdminValidation(this PrivacyDeletionModeSdo pdm) => PrivacyDeletionModeSdo.request == pdm;
        public static GdprRequestStatusSdo GetDeletionDemandState(this PrivacyDeletionModeSdo pdm) => deletionStatusMap[pdm];
        public static string GetDeletionMessageKey(this PrivacyDeletionModeSdo pdm) => deletionMessageMap[pdm];
    }
}
