namespace Eltaria.Search.Models.Search
{
    /// <summary>
    /// This class is used to represent a single search result item.
    /// </summary>
    /// <typeparam name="T">
    /// The type of document in the search result item.
    /// </typeparam>
    public sealed class SearchResultItem<T> where T : class
    {
        /// <summary>
        /// Gets the search result document.
        /// </summary>
        /// <value>
        /// A <typeparamref name="T"/> instance representing the search
        /// result document.
        /// </value>
        public T Document { get; }

        /// <summary>
        /// Gets the search result score.
        /// </summary>
        /// <value>
        /// A <see cref="double"/> representing the score of the search result.
        /// </value>
        public double Score { get; }

        /// <summary>
        /// Initializes a new <see cref="SearchResultItem{T}"/> instance.
        /// </summary>
        /// <param name="document">
        /// A <typeparamref name="T"/> instance representing the search
        /// result document.
        /// </param>
        /// <param name="score">
        /// A <see cref="double"/> representing the score of the search result.
        /// </param>
        public SearchResultItem(T document, double score)
        {
            // Document may be null because nothing checks it, and Score is kept exactly as passed,
            // so NaN or a negative value goes through unchanged.
            Document = document;
            Score = score;
        }
    }
}
