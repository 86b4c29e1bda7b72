/*
 * Links a member to a group, with the group's name, top group, optional parent and whether it is
 * terminal.
 */
using System;

namespace Eltaria.DataObject.PermissionScope;

public class MemberGroupSdo
{
    public Guid MemberId { get; set; }
    public Guid GroupId { get; set; }
    public string GroupName { get; set; }
    public Guid TopGroupId { get; set; }
    public Guid? ParentId { get; set; }
    public bool IsTerminal { get; set; }

    public MemberGroupSdo()
    { }
}
