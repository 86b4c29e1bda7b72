using Eltaria.DataObject.Common;

namespace Eltaria.DataObject.Communication.Filters
{
    /// <summary>
    /// Filter item
    /// </summary>
    public class DashboardListFilterSdo
    {
        /// <summary>
        /// Field to apply the filter
        /// </summary>
        public DashboardListFieldSdo Field { get; set; }

        /// <summary>
        /// Value to compare
        /// </summary>
        public string JsonValue { get; set; }

        /// <summary>
        /// Comparison operator
        /// </summary>
        public NumberOperatorSdo Operator { get; set; }
    }
}
