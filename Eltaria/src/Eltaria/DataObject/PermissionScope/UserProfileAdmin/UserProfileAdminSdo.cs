/*
 * Base for a user's assignment to an admin profile within a group: profile, user and group
 * details, creation and last edit information, and the assignation mode.
 */
using System;

namespace Eltaria.DataObject.PermissionScope.UserProfileAdmin;

public abstract class UserProfileAdminSdo
{
    public Guid ProfileId { get; set; }

    public string ProfileName { get; set; }

    public Guid UserId { get; set; }

    public string UserFullName { get; set; }

    public string UserEmail { get; set; }

    public Guid GroupId { get; set; }

    public string GroupName { get; set; }

    public string GroupPath { get; set; }

    public DateTime CreationDate { get; set; }

    public Guid LastEditorId { get; set; }

    public DateTime LastEditionDate { get; set; }

    public string LastEditorFullname { get; set; }

    public AssignationMode AssignationMode { get; set; }
}
