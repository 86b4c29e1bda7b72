using System.Collections.Generic;

namespace Eltaria.Search.Models.Search
{
    /// <summary>
    /// <para>This class is used to represent the outcome of a search query.</para>
    /// <para>It contains the metadata concerning the total number of search results
    /// as well as the actual "page" or result documents.</para>
    /// </summary>
    /// <typeparam name="T">
    /// The type of document returned in <see cref="Documents"/>.
    /// </typeparam>
    public sealed class SearchResult<T> where T : class
    {
        /// <summary>
        /// Gets the actual search results.
        /// </summary>
        /// <value>
        /// A collection of <see cref="SearchResultItem{T}"/> instances representing
        /// the actual search results.
        /// </value>
        public IList<SearchResultItem<T>> Documents { get; }

        /// <summary>
        /// Gets a dictionary of search facets.
        /// </summary>
        /// <remarks>
        /// Each pair contains the index field name as a key and a collection of
        /// <see cref="FacetResult"/> instances with the outcome of the search result.
        /// </remarks>
        public IDictionary<string, IList<FacetResult>> Facets { get; }

        /// <summary>
        /// Gets the number of <see cref="Documents"/>.
        /// </summary>
        /// <value>
        /// A <see cref="long"/> indicating the total number of documents.
        /// </value>
        public long TotalCount { get; }

        /// <summary>
        /// Initializes a new <see cref="SearchResult{T}"/> instance.
        /// </summary>
        /// <param name="documents">
        /// A collection of <see cref="SearchResultItem{T}"/> instances representing
        /// a search result page.
        /// </param>
        /// <param name="facets">
        /// A dictionary of search facets.
        /// </param>
        /// <param name="totalCount">
        /// A <see cref="long"/> containing the total amount of documents.
        /// </param>
        public SearchResult(IList<SearchResultItem<T>> documents,
            IDictionary<string, IList<FacetResult>> facets = default(IDictionary<string, IList<FacetResult>>),
            long totalCount = default(long))
        {
            // The list is kept by reference, so later changes made by the caller to that list show
            // through Documents.
            Documents = documents;
            // A null facets argument becomes an empty dictionary, so Facets is never null and
            // callers can enumerate it without a check; Documents gets no such fallback and may be
            // null.
            Facets = facets ?? new Dictionary<string, IList<FacetResult>>();
            // TotalCount defaults to zero when omitted and is not derived from Documents, so it
            // can exceed the page size: for example 50 documents on a page with a total of 1200
            // hits.
            TotalCount = totalCount;
        }
    }
}
