namespace Eltaria.DataObject.UserGroup
{
    public enum UserGroupsUpdateContextSdo
    {
        /// <summary>
        /// Default is 0 for an unspecified context; the comments below say which change each member
        /// covers.
        /// </summary>
        Default = 0,
        Register = 1,
        JoinCompany = 2,
        Login = 3,
        SCIM = 4,
        SCIMManuel = 5,
        AddUserToGroup = 6,
        RemoveUserFromGroup = 7,
        Assignments = 8, // reassignments / delassignments
        UpdateUserGroups = 9, // traitement batch 
        UpdateProfile = 10, // change des champs du profile
        ClearUserGroupCache = 11, //nettoyage manuel cache depuis BO 
        UserSynchronizationProcess = 12
    }
}
