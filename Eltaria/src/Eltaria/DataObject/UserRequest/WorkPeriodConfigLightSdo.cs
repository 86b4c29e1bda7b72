using System;
using System.ComponentModel.DataAnnotations;

namespace Eltaria.DataObject.UserRequest
{
    /// <summary>
    /// Class for Work Period Configuration.
    /// </summary>
    /// <param name="Id">Id of the work period config to use to calculate the Due Date.</param>
    /// <param name="Name">Name of the work period config.</param>
    public class WorkPeriodConfigLightSdo
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="WorkPeriodConfigLightSdo"/> class.
        /// </summary>
        public WorkPeriodConfigLightSdo()
        {
        }

        /// <summary>
        /// Gets or sets the identifier.
        /// </summary>
        /// <value>
        /// The identifier.
        /// </value>
        public Guid Id { get; set; }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>
        /// The name.
        /// </value>
        public string Name { get; set; }
    }
}
