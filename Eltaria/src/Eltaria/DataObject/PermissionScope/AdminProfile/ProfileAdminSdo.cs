/*
 * Base for admin profile data shared by the list and edit variants: identity, description,
 * creation date and last edit details.
 */
using System;

namespace Eltaria.DataObject.PermissionScope.AdminProfile;

public abstract class ProfileAdminSdo
{
    public ProfileAdminSdo()
    {
    }

    public Guid Id { get; set; }

    public string Name { get; set; }

    public string Description { get; set; }

    public DateTime CreationDate { get; set; }

    public Guid LastEditorId { get; set; }

    public DateTime LastEditionDate { get; set; }

    public string LastEditorFullname { get; set; }
}
