namespace Eltaria.DataObject.Permissions
{
    /// <summary>
    /// Defines the relationship between a permission and a maximum number of users who can have it
    /// </summary>
    public class PermissionAttributionSdo
    {
        public PermissionAttributionSdo()
        {
        }

        public PermissionAttributionSdo(PermissionsSdo perm, int? maxUsers)
        {
            Permission = perm;
            MaxUsers = maxUsers;
        }

        /// <summary>
        /// The permission concerned
        /// </summary>
        public PermissionsSdo Permission { get; set; }

        /// <summary>
        /// The maximum number of users who can have this permission
        /// </summary>
        public int? MaxUsers { get; set; }

        /// <summary>
        /// Null means there is no limit. Zero counts as limited, meaning no users, while any
        /// negative value counts as unlimited.
        /// </summary>
        public bool IsNbUsersLimited()
        {
            return MaxUsers != null && MaxUsers >= 0;
        }
    }
}
