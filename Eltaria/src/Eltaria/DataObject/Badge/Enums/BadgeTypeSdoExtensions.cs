/*
 * Maps each badge type to its behavior rules through extension methods that each compare the type
 * once, so callers ask the type instead of switching on it. Manual and MultipleAssignation share
 * the removal and audience rules. MultipleAssignation is the only type that skips level checks and
 * can be given more than once.
 */
namespace Eltaria.DataObject.Badge.Enums
{
    public static class BadgeTypeSdoExtensions
    {
        public static bool IsManual(this BadgeTypeSdo t) => t == BadgeTypeSdo.Manual;
        public static bool IsAuto(this BadgeTypeSdo t) => t == BadgeTypeSdo.Auto;
        public static bool IsRank(this BadgeTypeSdo t) => t == BadgeTypeSdo.Rank;

        public static bool CanHaveCriterias(this BadgeTypeSdo t) => t != BadgeTypeSdo.Manual;
        /// <summary>
        /// Rank and MultipleAssignation require every level to be displayed; the other types don't.
        /// </summary>
        public static bool IsDisplayForAllLevelRequired(this BadgeTypeSdo t) => t is BadgeTypeSdo.Rank or BadgeTypeSdo.MultipleAssignation;

        public static bool IsNotificationTextRank(this BadgeTypeSdo t) => t == BadgeTypeSdo.Rank;
        public static bool IsMultipleAssignationText(this BadgeTypeSdo t) => t == BadgeTypeSdo.MultipleAssignation;


        /// <summary>
        /// CanDeleteRegardlessOfUsersWhoHaveThisBadge
        /// </summary>
        public static bool CanBeRemoved(this BadgeTypeSdo t) => t is BadgeTypeSdo.Manual or BadgeTypeSdo.MultipleAssignation;
        public static bool CanHaveAudience(this BadgeTypeSdo t) => t is BadgeTypeSdo.Manual or BadgeTypeSdo.MultipleAssignation;
        public static bool RequiresLevelCheck(this BadgeTypeSdo t) => t != BadgeTypeSdo.MultipleAssignation;

        public static bool CanOnlyBeGivenOnce(this BadgeTypeSdo t) => t is not BadgeTypeSdo.MultipleAssignation;
    }
}
