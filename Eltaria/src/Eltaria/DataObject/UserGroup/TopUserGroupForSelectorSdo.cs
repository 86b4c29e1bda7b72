using System;
using System.Collections.Generic;

namespace Eltaria.DataObject.UserGroup
{
    /// <summary>
    /// Top User Group with detailed informations for the selector.
    /// </summary>
    public class TopUserGroupForSelectorSdo
    {
        /// <summary>
        /// Gets or sets the group Id.
        /// </summary>
        /// <value>
        /// The group identifier.
        /// </value>
        public Guid Id { get; set; }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>
        /// The name.
        /// </value>
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the child groups.
        /// </summary>
        /// <value>
        /// The child groups.
        /// </value>
        public List<UserGroupForSelectorSdo> ChildGroups { get; set; } = new List<UserGroupForSelectorSdo>();

        /// <summary>
        /// Gets or sets the selected groups IDs.
        /// </summary>
        /// <value>
        /// The selected groups IDs.
        /// </value>
        public List<Guid> SelectedGroups { get; set; } = new List<Guid>();
    }
}
