/*
 * Holds a group's id, its name and its user count.
 */
using System;
namespace Eltaria.DataObject.UserGroup{ 
    public class UsersPermissionsGroupsCompanyInfosSdo{
        public Guid GroupId { get; set; }
        public string GroupName { get; set; }
        public int UserCount { get; set; }
    }
}
