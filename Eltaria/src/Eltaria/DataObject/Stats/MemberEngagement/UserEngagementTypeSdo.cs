using System.ComponentModel;

namespace Eltaria.DataObject.Stats.MemberEngagement
{
    /// <summary>
    /// Types of users engagement on usage
    /// inactive users is differented by user.isactive column. 0 is a blocked user.
    /// this info is not used into this module but maybe for other modules listing these datas
    /// </summary>
    public enum UserEngagementTypeSdo
    {
        /// <summary>
        /// Actuel users (or adminsn ot admins with no Connected User to display)
        /// </summary>
        [Description("ActiveUsers")]
        Engaged,

        /// <summary>
        /// Users visitors
        /// </summary>
        [Description("VisitorsUsers")]
        Visitors,

        /// <summary>
        /// users actively inactives these users have ActionCounts equals to 0 and no connexion
        /// both easily removable from listing when there is sufficient recent connexion       
        /// </summary>
        [Description("InactiveUsers")]
        Inactive
    }
}
