/*
 * Holds an admin profile's identifier, name and description.
 */
using System;

namespace Eltaria.DataObject.PermissionScope.ProfileAdmin;

public class ProfileAdminInfosSdo
{
    public Guid Id { get; set; }

    public string Name { get; set; }

    public string Description { get; set; }
}
