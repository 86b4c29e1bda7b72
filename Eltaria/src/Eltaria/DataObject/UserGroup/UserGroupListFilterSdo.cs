namespace Eltaria.DataObject.UserGroup
{
    /// <summary>
    /// User for filtering the UserGroups are part of.
    /// </summary>
    public class UserGroupListFilterSdo
    {
        /// <summary>
        /// Gets the DataColumn that should be filtered. Rows which have a different value in the DataColumn will be removed.
        /// </summary>
        /// <value>
        /// The field which should be used for filtering.
        /// </value>
        public GroupUsersListFieldSdo Field { get; set; }

        /// <summary>
        /// Gets the values which are used for filtering. Rows which are not contain one of these value in the same column are filtered out.
        /// </summary>
        /// <value>
        /// The values which are used for filtering.
        /// </value>
        public string JsonValue { get; set; }
    }
}
