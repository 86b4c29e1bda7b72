/*
 * Decides what to delete for each anonymization origin. Comments are kept only when the origin is
 * CompanyCleaner, and UGCs are deleted for every origin.
 */
#region Usings

using Eltaria.DataObject.Extensions;

#endregion

namespace Eltaria.DataObject.User.Anonymize
{
    public static class UserAnonymizeOriginSdoExtensions
    {
        public static bool DeleteComments(this UserAnonymizeOriginSdo o)
        {
            return o != UserAnonymizeOriginSdo.CompanyCleaner;
        }

        public static bool DeleteUGCs(this UserAnonymizeOriginSdo o)
        {
            return true;
        }
    }
}
