using System;

namespace Eltaria.DataObject.UserGroup
{
    /// <summary>
    /// The class to represent User Group csv import Assignment.
    /// </summary>
    public class UserGroupAssignmentSdo
    {
        /// <summary>
        /// Gets the identifier.
        /// </summary>
        /// <value>
        /// The identifier.
        /// </value>
        public Guid Id { get; private set; } = Guid.NewGuid();

        /// <summary>
        /// Gets the assigned user email.
        /// </summary>
        /// <value>
        /// The assigned user email.
        /// </value>
        public string AssignedUserEmail { get; set; }

        /// <summary>
        /// Gets the name of the user group.
        /// </summary>
        /// <value>
        /// The name of the user group.
        /// </value>
        public string GroupName { get; set; }

        /// <summary>
        /// Gets the path of the user group.
        /// </summary>
        /// <value>
        /// The path of the user group.
        /// </value>
        public Guid GroupId { get; set; }

        /// <summary>
        /// Gets or sets the company identifier.
        /// </summary>
        /// <value>
        /// The company identifier.
        /// </value>
        public Guid CompanyId { get; set; }

        /// <summary>
        /// Gets or sets the creator user identifier.
        /// </summary>
        /// <value>
        /// The creator user identifier.
        /// </value>
        public Guid? CreatorUserId { get; set; }

        /// <summary>
        /// Gets or sets the process identifier.
        /// </summary>
        /// <value>
        /// The process identifier.
        /// </value>
        public Guid? ProcessId { get; set; }

        /// <summary>
        /// Gets the creation date.
        /// </summary>
        /// <value>
        /// The creation date.
        /// </value>
        public DateTime CreationDate { get; private set; } = DateTime.UtcNow;

        /// <summary>
        /// Gets or sets the usp identifier.
        /// </summary>
        /// <value>
        /// The usp identifier.
        /// </value>
        public Guid? UspId { get; set; }

        /// <summary>
        /// Gets the line number.
        /// </summary>
        /// <value>
        /// The line number.
        /// </value>
        public int LineNumber { get; set; }
    }
}
