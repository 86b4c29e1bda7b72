namespace Eltaria.DataObject.UserGroup
{
    /// <summary>
    /// <see cref="UserGroupFormatSdo"/>'s extension class.
    /// </summary>
    public static class UserGroupFormatSdoExtensions
    {
        /// <summary>
        /// Gets the item class which is represented by the provided group type.
        /// </summary>
        /// <param name="type">Type of the group.</param>
        /// <returns>
        /// The class which matches the provided group type.
        /// </returns>
        public static UserGroupSelectorItemSdo GetItemClass(this UserGroupFormatSdo type)
        {
            // Returns a fresh empty instance matching the format value; callers fill it
            // afterwards.
            switch (type)
            {
                case UserGroupFormatSdo.UserGroupForSelectorSdo:
                    return new UserGroupForSelectorSdo();
                case UserGroupFormatSdo.HierarchicalGroupSdo:
                    return new HierarchicalGroupSdo();
                case UserGroupFormatSdo.HierarchicalGroupExtendedSdo:
                    return new HierarchicalGroupExtendedSdo();
                default:
                    // Unknown format values yield null instead of throwing, so callers must check
                    // for null.
                    return null;
            }
        }
    }
}
