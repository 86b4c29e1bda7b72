using System.Collections.Generic;

namespace Eltaria.DataObject.UserGroup
{
    /// <summary>
    /// The report class to gather info about a CSV Import.
    /// </summary>
    public class UserGroupAssignmentReportSdo
    {
        /// <summary>
        /// Gets or sets the failed assignments.
        /// </summary>
        /// <value>
        /// The failed assignments.
        /// </value>
        public List<UserGroupAssignmentSdo> FailedAssignments { get; set; } = new List<UserGroupAssignmentSdo>();

        /// <summary>
        /// Gets or sets the duplicate assignments.
        /// </summary>
        /// <value>
        /// The duplicate assignments.
        /// </value>
        public List<UserGroupAssignmentSdo> DuplicateAssignments { get; set; } = new List<UserGroupAssignmentSdo>();

        /// <summary>
        /// Gets or sets the overriding assignments.
        /// </summary>
        /// <value>
        /// The overriding assignments.
        /// </value>
        public List<UserGroupAssignmentSdo> OverridingAssignments { get; set; } = new List<UserGroupAssignmentSdo>();

        /// <summary>
        /// Initializes a new instance of the <see cref="UserGroupAssignmentReportSdo"/> class.
        /// </summary>
        /// <param name="assignmentsCount">Count of import lines.</param>
        public UserGroupAssignmentReportSdo(int assignmentsCount)
        {
            // The count is fixed at construction; IsSuccessful compares it against
            // AssignmentsProcessed, which callers must increment.
            AssignmentsCount = assignmentsCount;
        }

        /// <summary>
        /// Gets or sets the assignments count.
        /// </summary>
        /// <value>
        /// The assignments count.
        /// </value>
        public int AssignmentsCount { get; set; }

        /// <summary>
        /// Gets the assignments processed successfully.
        /// </summary>
        /// <value>
        /// The assignments.
        /// </value>
        public int AssignmentsProcessed { get; set; }

        /// <summary>
        /// Check if the group assignment has succeded.
        /// </summary>
        /// <returns> True if the assigment was successed otherwise false.</returns>
        public bool IsSuccessful()
        {
            // Success requires exact equality: with 10 lines and 9 processed, the result is false,
            // and processing 11 also gives false. An import of zero lines with nothing processed
            // counts as successful. The failure, duplicate and override lists are not consulted.
            return AssignmentsCount == AssignmentsProcessed;
        }
    }
}
