namespace Eltaria.DataObject.Badge.Assignments
{
    /// <summary>
    /// Badge assignments users filter type.
    /// </summary>
    public enum BadgeAssignmentUsersFilterTypeSdo
    {
        /// <summary>
        /// To filter on the user who has assigned the badge (user given).
        /// </summary>
        Giver
    }

    /// <summary>
    /// Badge assignments users filter specific values.
    /// </summary>
    public enum BadgeAssignmentUsersFilterValueSdo
    {
        /// <summary>
        /// Me = current user.
        /// </summary>
        Me,
        /// <summary>
        /// All = users badge assignments other than the current user.
        /// </summary>
        All
    }
}
