using Eltaria.Search.Models.Search;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace Eltaria.Search.Models.ModelBinding
{
    /// <summary>
    /// Term, Facets and Filters carry no validation attributes and stay null when the request omits
    /// them, so consumers must allow null.
    /// </summary>
    public sealed class SearchRequestModelBinding
    {
        public string Term { get; set; }

        public string[] Facets { get; set; }

        public List<Filter> Filters { get; set; }

        /// <summary>
        /// Gets or sets the count of search results.
        /// </summary>
        /// <value>
        /// The default value is 50 and the maximum 500.
        /// </value>
        /// <remarks>
        /// It has a range validator on it to ensure the request is not
        /// created with super high, and thereby bogus, counts.
        /// </remarks>
        [Range(1, 500)]
        public int Count { get; set; } = 50;

        /// <summary>
        /// Results are sorted by relevance, highest first, unless the request names another order.
        /// </summary>
        public Order Order { get; set; } = Order.RelevanceDesc;

        /// <summary>
        /// Gets or sets the collection offset.
        /// </summary>
        /// <value>
        /// The default value is 1, representing the first "page" or collection set.
        /// </value>
        /// <remarks>
        /// It has a range validator on it to ensure the request is not created
        /// with too high page count.
        /// </remarks>
        [Range(1, 100)]
        public int Page { get; set; } = 1;

        /// <summary>
        /// With no formatter named, None is used.
        /// </summary>
        public Formatter Formatter { get; set; } = Formatter.None;
    }
}
