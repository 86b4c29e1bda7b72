/*
 * Holds a group's identifier, its top group and its GrpLeft and GrpRight values.
 */
using System;

namespace Eltaria.DataObject.PermissionScope;

public class ScopeGroupSdo
{
    public ScopeGroupSdo()
    { }

    public int GrpLeft { get; set; }
    public int GrpRight { get; set; }
    public Guid TopGroupId { get; set; }
    public Guid GroupId { get; set; }
}
