/*
 * Gives each entity type its translation key, the admin module it is grouped under, its display
 * rank and whether it concerns users.
 */
using System.Collections.Generic;

namespace Eltaria.DataObject.PermissionScope;

public static class EntityTypeSdoExtensions
{
    /// <summary>
    /// For example, Users yields ADMIN_ENTITY_TYPE_USERS.
    /// </summary>
    public static string LabelTradKey(this EntityTypeSdo e)
    {
        return "ADMIN_ENTITY_TYPE_" + e.ToString().ToUpperInvariant();
    }

    /// <summary>
    /// Types not named in any case, including newly added enum values, fall into the Global module.
    /// </summary>
    public static EntityTypeModuleSdo GetModule(this EntityTypeSdo e)
    {
        switch (e)
        {
            case EntityTypeSdo.GlobalNotification:
            case EntityTypeSdo.Newsletter:
            case EntityTypeSdo.ManagedRooms:
            case EntityTypeSdo.MyApps:
            case EntityTypeSdo.ExternalSearch:
                return EntityTypeModuleSdo.Communication;
            case EntityTypeSdo.Challenge:
            case EntityTypeSdo.Badge:
            case EntityTypeSdo.ActionTypeCustom:
            case EntityTypeSdo.Campaign:
            case EntityTypeSdo.Kudos:
            case EntityTypeSdo.WallOfFame:
                return EntityTypeModuleSdo.Gamification;
            case EntityTypeSdo.Users:
            case EntityTypeSdo.TrustedUsers:
            case EntityTypeSdo.WhitelistedUsers:
                return EntityTypeModuleSdo.Users;
            case EntityTypeSdo.GdprRequest:
                return EntityTypeModuleSdo.Privacy;
            case EntityTypeSdo.Statistics:
            case EntityTypeSdo.Leads:
                return EntityTypeModuleSdo.Dashboard;
            case EntityTypeSdo.UserRequest:
            case EntityTypeSdo.UserRequestForm:
                return EntityTypeModuleSdo.UserRequest;
            case EntityTypeSdo.SupportMyCause:
                return EntityTypeModuleSdo.SupportMyCause;
            default:
                return EntityTypeModuleSdo.Global;
        }
    }

    /// <summary>
    /// Rank is the numeric enum value, so renumbering enum members changes the admin display order.
    /// </summary>
    public static int AdminDisplayOrder(this EntityTypeSdo e)
    {
        return (int)e;
    }

    /// <summary>
    /// GdprRequest, Leads and UserRequest count as user entities even though they sit in the
    /// Privacy, Dashboard and UserRequest modules; UserRequestForm does not count.
    /// </summary>
    public static bool IsUserEntity(this EntityTypeSdo e)
    {
        return new List<EntityTypeSdo> { EntityTypeSdo.Users, EntityTypeSdo.TrustedUsers, EntityTypeSdo.WhitelistedUsers, EntityTypeSdo.GdprRequest, EntityTypeSdo.Leads, EntityTypeSdo.UserRequest }.Contains(e);
    }
}
