/*
 * Shorthand checks for whether a GDPR request status is pending or accepted.
 */
namespace Eltaria.DataObject.User.Gdpr
{
    public static class GdprRequestStatusSdoExtensions
    {
        public static bool IsPending(this GdprRequestStatusSdo uds) => uds == GdprRequestStatusSdo.pending;
        public static bool IsAccepted(this GdprRequestStatusSdo uds) => uds == GdprRequestStatusSdo.accepted;
    }
}
