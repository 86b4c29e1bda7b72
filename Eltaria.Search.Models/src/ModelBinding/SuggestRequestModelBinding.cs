using Eltaria.Search.Models.Search;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Eltaria.Search.Models.ModelBinding
{
    /// <summary>
    /// Term and Filters stay null when omitted, since neither has a default or validator.
    /// </summary>
    public sealed class SuggestRequestModelBinding
    {
        public string Term { get; set; }

        public List<Filter> Filters { get; set; }

        /// <summary>
        /// Gets or sets the count of search results.
        /// </summary>
        /// <value>
        /// The default value is <c>5</c> and the maximum is <c>50</c>.
        /// </value>
        [Range(1, 50)]
        public int Count { get; set; } = 5;
    }
}
