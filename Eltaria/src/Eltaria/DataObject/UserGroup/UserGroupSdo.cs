/*
 * Describes a user group: its place among parent and top-level groups, its members and count, its
 * creation and edit data, and its display, filter and delay settings.
 */
using System;
using System.Collections.Generic;
using Eltaria.DataObject.User;
namespace Eltaria.DataObject.UserGroup;

public class UserGroupSdo
{
    /// <summary>
    /// Each new instance gets a fresh id here and UTC timestamps below when it is constructed,
    /// unless a caller overwrites them.
    /// </summary>
    public Guid Id { get; set; } = Guid.NewGuid();

    public string Key { get; set; } = string.Empty;

    public string  Name { get; set; }

    public string  Path { get; set; }

    public UserGroupsTypeSdo Type { get; set; }

    public bool IsCalculated { get; set; }

    public Guid? OrganizationId { get; set; }

    public string  OrgTimeZone { get; set; }

    public List<UserSdo> UserList { get; set; }

    /// <summary>
    /// Nullable, so an unknown count stays distinct from zero.
    /// </summary>
    public int? NbUsers { get; set; }

    public DateTime? DateCreation { get; set; } = DateTime.UtcNow;

    public int GrpLeft { get; set; } = 1;

    public int GrpRight { get; set; } = 2;

    public Guid? CreatorId { get; set; }

    public UserSdo Creator { get; set; }

    public DateTime? LastUpdate { get; set; } = DateTime.UtcNow;

    public bool IsDeleted { get; set; }

    public bool IsFilterLeaderboard { get; set; }

    public bool IsFilterStats { get; set; }

    public bool IsSelectableSignup { get; set; }

    public Guid  TopLevelGroupId { get; set; }

    public bool IsTerminal { get; set; }

    /// <summary>
    /// Both flags derive from ParentGroupId alone, so exactly one of them is true.
    /// </summary>
    public bool IsTopLevelGroup => ParentGroupId == null;

    public bool IsSubGroup => ParentGroupId != null;

    public Guid? ParentGroupId { get; set; }

    public Guid? LastEditorId { get; set; }

    public DynamicUserGroupsTypeSdo? DynamicGroupsType { get; set; }

    public int? NbDayDelayIn { get; set; }

    public int? NbDayDelayOut { get; set; }

    public bool IsAdminOnly { get; set; }
}
