/*
 * Extends the admin profile with its type-action grants, type and action labels, and user count
 * for the edit view.
 */
using System.Collections.Generic;
using Eltaria.DataObject.PermissionScope.ProfileAdmin;

namespace Eltaria.DataObject.PermissionScope.AdminProfile;

public class ProfileAdminEditSdo : ProfileAdminSdo
{
    /// <summary>
    /// These lists start empty rather than null.
    /// </summary>
    public List<ProfileTypeActionSdo> TypeActions { get; set; } = new List<ProfileTypeActionSdo>();

    public List<ProfileTypeTextSdo> TypeTexts { get; set; } = new List<ProfileTypeTextSdo>();

    public List<ProfileActionTextSdo> ActionTexts { get; set; } = new List<ProfileActionTextSdo>();

    public ProfileAdminEditSdo() : base()
    {
    }

    public int NbUsers { get; set; }
}
