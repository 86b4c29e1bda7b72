/*
 * Extension methods that interpret a user-organization deactivation type for exports and policy
 * checks, with the nullable-receiver methods accepting a missing type. GetExportName maps some
 * types to display labels. The predicates decide reactivation, admin origin, newsletter
 * eligibility, deletion-request origin and whether anonymization may start. The static reactivable
 * list is the only shared state.
 */
using System.Collections.Generic;

namespace Eltaria.DataObject.UserOrganization
{
    public static class UserOrganizationDeactivationTypeExtensions
    {
        /// <summary>
        /// IsReactivable checks membership in this list, so adding a type here makes it
        /// reactivable.
        /// </summary>
        private static readonly List<UserOrganizationDeactivationTypeSdo> _reactivableTypes = new List<UserOrganizationDeactivationTypeSdo>()
        {
            UserOrganizationDeactivationTypeSdo.SmartOffboarding,
            UserOrganizationDeactivationTypeSdo.EmailHardBounce,
            UserOrganizationDeactivationTypeSdo.ProviderAssignment,
            UserOrganizationDeactivationTypeSdo.AcceptedDeletionRequest,
            UserOrganizationDeactivationTypeSdo.InstantDeletionRequest
        };

        public static string GetExportName(this UserOrganizationDeactivationTypeSdo? type)
        {
            switch (type)
            {
                case UserOrganizationDeactivationTypeSdo.Command: return "Support";
                case UserOrganizationDeactivationTypeSdo.Scim: 
                case UserOrganizationDeactivationTypeSdo.ScimManuel: return "SCIM";
                case UserOrganizationDeactivationTypeSdo.ProviderAssignment: return "SSO";
                case UserOrganizationDeactivationTypeSdo.UserSynchronization: return "User Synchronization";
                case UserOrganizationDeactivationTypeSdo.Whitelist: return "Whitelisted";
                case UserOrganizationDeactivationTypeSdo.EmailHardBounce: return "Unknown email";
                case UserOrganizationDeactivationTypeSdo.AccessLoss: return "No longer admin";
            }

            // Types without a label fall back to the enum member name. For example, Admin has no
            // case above and exports as "Admin".
            return type.ToString();
        }

        public static bool IsReactivable(this UserOrganizationDeactivationTypeSdo? type)
        {
            if (type == null)
            {
                return false;
            }

            // type.Value is read only after the null check above, which keeps it from throwing.
            return _reactivableTypes.Contains(type.Value);
        }

        public static bool IsFromAdmin(this UserOrganizationDeactivationTypeSdo? type)
        {
            if (type == null)
            {
                return false;
            }

            return type == UserOrganizationDeactivationTypeSdo.Admin;
        }

        public static bool IsAllowedOnNewsletter(this UserOrganizationDeactivationTypeSdo? type)
        {
            // The comparison is done as int?, so a null type gives null and never equals Command's
            // value. Only Command returns true.
            return (int)UserOrganizationDeactivationTypeSdo.Command == (int?)type;
        }

        /// <summary>
        /// Unlike the checks above, this takes a non-nullable receiver, so callers must have a
        /// value before asking.
        /// </summary>
        public static bool IsGdprRequestDeactivation(this UserOrganizationDeactivationTypeSdo type)
        {
            return type == UserOrganizationDeactivationTypeSdo.AcceptedDeletionRequest ||
                   type == UserOrganizationDeactivationTypeSdo.InstantDeletionRequest;
        }

        public static bool CanLaunchAnonymize(this UserOrganizationDeactivationTypeSdo type)
        {
            // Only Anonymization returns false. Any other value, including enum members added
            // later, returns true.
            switch (type)
            {
                case UserOrganizationDeactivationTypeSdo.Anonymization:
                    return false;
                default:
                    return true;
            }
        }
    }
}
