using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Eltaria.DataObject.UserGroup
{
    /// <summary>
    /// Provides Informations on the depth of the top group.
    /// </summary>
    public class TopGroupLevelInfosSdo
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TopGroupLevelInfosSdo"/> class.
        /// </summary>
        public TopGroupLevelInfosSdo()
        {
        }

        /// <summary>
        /// Gets or sets the id of the group.
        /// </summary>
        /// <value>
        /// The group identifier.
        /// </value>
        public Guid GroupId { get; set; }

        /// <summary>
        /// Gets or sets the name of the top group.
        /// </summary>
        /// <value>
        /// The name of the top group.
        /// </value>
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the maximum depth level of the group.
        /// </summary>
        /// <value>
        /// The maximum depth level of the group.
        /// </value>
        public int MaxLevels { get; set; }

        /// <summary>
        /// Gets or sets the level headers of the group.
        /// </summary>
        /// <value>
        /// The level headers of the group.
        /// </value>
        public Dictionary<int, string> LevelExamples { get; set; }
    }
}
