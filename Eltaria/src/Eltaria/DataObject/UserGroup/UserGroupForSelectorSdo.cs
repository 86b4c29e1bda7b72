using System;
using Newtonsoft.Json;

namespace Eltaria.DataObject.UserGroup
{
    /// <summary>
    /// User Group for the UI selector.
    /// </summary>
    public class UserGroupForSelectorSdo : UserGroupSelectorItemSdo
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="UserGroupForSelectorSdo" /> class.
        /// </summary>
        public UserGroupForSelectorSdo()
        {
        }

        /// <summary>
        /// Gets the type of the group.
        /// </summary>
        /// <value>
        /// The type of the group.
        /// </value>
        public override UserGroupFormatSdo UserGroupFormat => UserGroupFormatSdo.UserGroupForSelectorSdo;

        /// <summary>
        /// Gets or sets the group Id.
        /// </summary>
        /// <value>
        /// The group identifier.
        /// </value>
        public Guid Id { get; set; }

        /// <summary>
        /// Gets or sets the parent identifier.
        /// </summary>
        /// <value>
        /// The parent identifier.
        /// </value>
        public Guid? ParentId { get; set; }

        /// <summary>
        /// Gets or sets the group top id.
        /// </summary>
        /// <value>The top id.</value>
        public Guid TopId { get; set; }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>
        /// The name.
        /// </value>
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the path.
        /// </summary>
        /// <value>
        /// The path.
        /// </value>
        public string Path { get; set; }

        /// <summary>
        /// Gets or sets the group left index.
        /// </summary>
        /// <value>The group left index.</value>
        public int GrpLeft { get; set; }

        /// <summary>
        /// Gets or sets the group right index.
        /// </summary>
        /// <value>The group right.</value>
        public int GrpRight { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="UserGroupForSelectorSdo"/> is leaf.
        /// </summary>
        /// <value>
        ///   <c>true</c> if leaf; otherwise, <c>false</c>.
        /// </value>
        public bool IsTerminal { get; set; }

        /// <summary>
        /// Gets or sets the level.
        /// </summary>
        /// <value>The level.</value>
        public int Level { get; set; }

        /// <summary>
        /// Gets or sets the key.
        /// </summary>
        /// <value>The key.</value>
        public string Key { get; set; }

        /// <summary>
        /// Gets or sets the order.
        /// </summary>
        /// <value>The order.</value>
        public int Order { get; set; }

        /// <summary>
        /// Gets or sets the type of the user group.
        /// </summary>
        /// <value>
        /// The type.
        /// </value>
        public UserGroupsTypeSdo Type { get; set; }

        /// <summary>
        /// Gets a value indicating whether this <see cref="UserGroupForSelectorSdo"/> is admin only.
        /// </summary>
        /// <value>
        ///   <c>true</c> if admin only.; otherwise, <c>false</c>.
        /// </value>
        public bool IsAdminOnly { get; set; }

        /// <summary>
        /// Indicates if provided group is a parentgroup.
        /// </summary>
        /// <param name="group">The group.</param>
        /// <returns>
        ///   <c>true</c> if provided group is a parentgroup; otherwise, <c>false</c>.
        /// </returns>
        public bool IsChildOf(UserGroupForSelectorSdo group)
        {
            // This is a nested-set test: strict bounds mean a group is never its own child, and
            // matching TopId keeps bounds from different trees from being compared. For example, a
            // group at left 3, right 4 is a child of one at 1, 10 within the same top group. Any
            // depth of descendant qualifies, not only direct children.
            return TopId == group.TopId && GrpLeft > group.GrpLeft && GrpRight < group.GrpRight;
        }
    }
}
