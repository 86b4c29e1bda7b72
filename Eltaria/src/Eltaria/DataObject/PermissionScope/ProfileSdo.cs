/*
 * Holds a profile's identifier and name.
 */
using System;

namespace Eltaria.DataObject.PermissionScope;

public class ProfileSdo
{
    public Guid Id { get; set; }

    public string Name { get; set; }
}
