namespace Eltaria.DataObject.WebAPI.ApiRequests.Streams
{
    /// <summary>
    /// Model Filtering Rules
    /// </summary>
    public class StreamsListSortingSdo
    {
        /// <summary>
        /// Field to be sorted
        /// </summary>
        public StreamsListFieldSdo Field { get; set; }

        /// <summary>
        /// Is the sorting is descending
        /// </summary>
        public bool IsDescending { get; set; }

        /// <summary>
        /// Priority is sorting
        /// </summary>
        public int Priority { get; set; }
    }
}
