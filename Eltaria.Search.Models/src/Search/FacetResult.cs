namespace Eltaria.Search.Models.Search
{
    /// <summary>
    /// This class is used to represent the result of a facet search.
    /// </summary>
    public sealed class FacetResult
    {
        /// <summary>
        /// Gets the name of the facet result.
        /// </summary>
        /// <value>
        /// A <see cref="object"/> containing the name.
        /// </value>
        public object Name { get; }

        /// <summary>
        /// Gets the filter applied to the search.
        /// </summary>
        /// <value>
        /// A <see cref="object"/> containing the filter.
        /// </value>
        public object Filter { get; }

        /// <summary>
        /// Gets the number of search results.
        /// </summary>
        /// <value>
        /// A <see cref="long"/> indicating the number of results.
        /// </value>
        public long Count { get; }

        /// <summary>
        /// Initializes a new <see cref="FacetResult"/> instance.
        /// </summary>
        /// <param name="name">
        /// A <see cref="object"/> containing the facet result name.
        /// </param>
        /// <param name="filter">
        /// A <see cref="object"/> containing the facet filter.
        /// </param>
        /// <param name="count">
        /// A <see cref="long"/> indicating the number of search results.
        /// </param>
        public FacetResult(object name, object filter, long count)
        {
            // Name and Filter are stored as given with no null check or copy, so a caller may pass
            // any value, including null; only Count is typed, and a negative or zero count is
            // accepted as is.
            Name = name;
            Filter = filter;
            Count = count;
        }
    }
}
