namespace Eltaria.DataObject.Communication.Filters
{
    /// <summary>
    /// Sorting bjecte
    /// </summary>
    public class DashboardListSortingSdo
    {
        /// <summary>
        /// Field which the sorting is applied
        /// </summary>
        public DashboardListFieldSdo Field { get; set; }

        /// <summary>
        /// True for descending, False ascending
        /// </summary>
        public bool IsDescending { get; set; }

        /// <summary>
        /// The priority of the sorthing
        /// </summary>
        public int Priority { get; set; }
    }
}
