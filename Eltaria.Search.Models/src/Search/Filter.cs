namespace Eltaria.Search.Models.Search
{
    /// <summary>
    /// This class defines a fiter used to query a document corpus.
    /// </summary>
    public sealed class Filter
    {
        /// <summary>
        /// Gets or sets the filter name.
        /// </summary>
        /// <value>
        /// A <see cref="string"/> containing the filter name.
        /// </value>
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the filter value.
        /// </summary>
        /// <value>
        /// A <see cref="object"/> containing the filter value.
        /// </value>
        public object Value { get; set; }
    }
}
