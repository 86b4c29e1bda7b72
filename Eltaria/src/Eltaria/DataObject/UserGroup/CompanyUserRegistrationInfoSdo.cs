using System;
using System.Collections.Generic;

namespace Eltaria.DataObject.UserGroup
{
    /// <summary>
    /// Class for the User Registration Info structure.
    /// </summary>
    public class CompanyUserRegistrationInfoSdo
    {
        /// <summary>
        /// Gets or sets the id of the user registration group.
        /// </summary>
        /// <value>The Id.</value>
        public Guid Id { get; set; }

        /// <summary>
        /// Gets or sets the order of the group that user should indicate.
        /// </summary>
        /// <value>The order.</value>
        public int Order { get; set; }

        /// <summary>
        /// Gets or sets the name of the user registration group.
        /// </summary>
        /// <value>The name.</value>
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the description of the user registration group.
        /// </summary>
        /// <value>The description.</value>
        public string Description { get; set; }

        /// <summary>
        /// Gets or sets the groups.
        /// </summary>
        /// <value>The groups.</value>
        public List<HierarchicalGroupExtendedSdo> Groups { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this is mandatory. Means, user cannot register without selecting a user group of that group.
        /// </summary>
        /// <value>Mandatory.</value>
        public bool IsMandatory { get; set; }

        /// <summary>
        /// Gets or sets the minimum value count. Means that user can select more than one groups of this group. The <see cref="MinValueCount"/> is the minimum number of groups that user should select.
        /// </summary>
        /// <value>The minimum value count.</value>
        public int MinValueCount { get; set; }

        /// <summary>
        /// Gets or sets the maximum value count. Means that user can select more than one groups of this group. The <see cref="MaxValueCount"/> is the maximum number of groups that user can select.
        /// </summary>
        /// <value>The maximum value count.</value>
        public int MaxValueCount { get; set; }
    }
}
