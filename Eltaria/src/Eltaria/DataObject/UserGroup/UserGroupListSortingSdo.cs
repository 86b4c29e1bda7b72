namespace Eltaria.DataObject.UserGroup
{
    /// <summary>
    /// Class which stores how the UserGroups part of the result should be sorted. Includes which DataColumn to sort and in which direction.
    /// </summary>
    public class UserGroupListSortingSdo
    {
        /// <summary>
        /// Gets the name of the DataColumn which should be used for sorting.
        /// </summary>
        /// <value>
        /// The name of the DataColumn which should be used for sorting.
        /// </value>
        public GroupUsersListFieldSdo Field { get; set; }

        /// <summary>
        /// Gets a value indicating whether the ordering of the returned UserGroups are descending.
        /// </summary>
        /// <value>
        /// <c>true</c> if the ordering of the returned UserGroups are ordered descending; otherwise, <c>false</c>.
        /// </value>
        public bool IsDescending { get; set; }

        /// <summary>
        /// Gets the priority which determines in which order the UserGroups are part of
        /// should be sorted if the DataColumn of a previous sorting operation is the same.
        /// </summary>
        /// <value>
        /// The sorting priority.
        /// </value>
        public int Priority { get; set; }
    }
}
