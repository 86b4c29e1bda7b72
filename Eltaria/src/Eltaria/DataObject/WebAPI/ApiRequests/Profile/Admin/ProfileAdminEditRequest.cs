/*
 * Edits a profile: its id, a required name, an optional description and the list of type actions
 * assigned to it.
 */
using Eltaria.DataObject.PermissionScope.ProfileAdmin;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
namespace Eltaria.DataObject.WebAPI.ApiRequests.Profile.Admin
{
    public class ProfileAdminEditRequest
    {
        public Guid Id { get; set; }

        [Required]
        public string Name { get; set; }

        public string Description { get; set; }
        public List<ProfileTypeActionSdo> TypeActions { get; set; }
    }

}
