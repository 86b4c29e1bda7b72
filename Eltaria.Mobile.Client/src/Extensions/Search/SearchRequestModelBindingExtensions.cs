/*
 * Serializes search requests into query form. The model-binding request becomes a raw query
 * string: fixed fields first, then repeated "facets[]" entries, then filters indexed by list
 * position. Encode escapes every value and turns null into an empty string. The external search
 * request becomes a dictionary of unescaped values.
 */
using System;
using System.Collections.Generic;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Search.Models.ModelBinding;
using System.Text;
using Eltaria.DataObject.WebAPI.ApiRequests.ExternalSearch;

namespace Eltaria.Mobile.Client.Extensions.Search
{
    public static class SearchRequestModelBindingExtensions
    {
        public static string AsQueryParameters(this SearchRequestModelBinding query)
        {
            var builder = new StringBuilder();
            // No leading "?" is written, so the caller must add it. With Term "red car" and Page 2
            // the string starts "term=red%20car&page=2&order=".
            builder.Append("term=" + Encode(query.Term));
            builder.Append("&page=" + query.Page);
            builder.Append("&order=" + Encode(query.Order));
            builder.Append("&count=" + query.Count);
            builder.Append("&formatter=" + Encode(query.Formatter));

            foreach (var facet in query.Facets.Safe())
            {
                builder.Append("&facets[]=" + Encode(facet));
            }

            foreach (var filter in query.Filters.Safe())
            {
                // Values that are not string arrays are rendered with ToString before escaping.
                if (!filter.Value.IsStringArray())
                {
                    builder.Append("&filters[" + query.Filters.IndexOf(filter) + "][name]=" + Encode(filter.Name));
                    builder.Append("&filters[" + query.Filters.IndexOf(filter) + "][value]=" + Encode(filter.Value));
                }
                else
                {
                    // Each array element repeats the name and value under the same index. For
                    // ["a","b"] at index 0 this gives
                    // "filters[0][name]=N&filters[0][value]=a&filters[0][name]=N&filters[0][value]=b".
                    foreach (var subFilter in ((string[])filter.Value))
                    {
                        builder.Append("&filters[" + query.Filters.IndexOf(filter) + "][name]=" + Encode(filter.Name));
                        builder.Append("&filters[" + query.Filters.IndexOf(filter) + "][value]=" + Encode(subFilter));
                    }
                }
            }

            return builder.ToString();
        }

        /// <summary>
        /// Escapes with Uri.EscapeDataString, so reserved characters such as "&amp;" become "%26"
        /// and cannot split the query.
        /// </summary>
        private static string Encode(object value)
        {
            return value == null ? string.Empty : Uri.EscapeDataString(value.ToString());
        }

        /// <summary>
        /// Values are placed as they are without escaping. The "filteredsearchendpoint" entry holds
        /// a null value when no endpoint is set.
        /// </summary>
        public static Dictionary<string, string> AsQueryParameters(this ExternalSearchFilterRequest request) 
        {
            return new Dictionary<string, string>()
            {
                { "terms", request.Terms},
                { "page", request.Page.ToString() },
                { "nbperpage", request.NbPerPage.ToString()},
                { "filteredsearchendpoint", request.FilteredSearchEndpoint.HasValue ? request.FilteredSearchEndpoint.GetValueOrDefault().ToString() : null} /* Comment : get the value if the Guid property si not null */
            };
        }
        }
}
