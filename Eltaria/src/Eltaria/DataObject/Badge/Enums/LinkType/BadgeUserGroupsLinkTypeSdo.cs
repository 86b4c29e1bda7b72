using System;

namespace Eltaria.DataObject.Badge.Enums.LinkType
{
    /// <summary>
    /// Badge Link Type: the different types of link we could have
    /// for the association Badge / User Group.
    /// ///!\Do not change the entite reference since it is used as an Id in the database
    /// </summary>
    public enum BadgeUserGroupsLinkTypeSdo
    {
        /// <summary>
        /// If the "CanGiveBadgeToMember" authorisation is set to true, then the user
        /// will be able to give the corresponding badge to a member of the group.
        /// </summary>
        GiveBadgeToMember
    }
}
