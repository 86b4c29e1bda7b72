/*
 * Turns a search request into a plain query string, not a dictionary. It writes term, page, order,
 * count and formatter, then one "facets[]" entry per facet, then each filter's name and value.
 */
using System.Text;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Search.Models.ModelBinding;

namespace Eltaria.Mobile.Client.EltariaSearchClient.Models
{
    public static class SearchRequestModelBindingExtensions
    {
        public static string AsQueryParameters(this SearchRequestModelBinding query)
        {
            var sb = new StringBuilder();
            sb.Append("term=" + query.Term);
            sb.Append("&page=" + query.Page);
            sb.Append("&order=" + query.Order);
            sb.Append("&count=" + query.Count);
            sb.Append("&formatter=" + query.Formatter);

            foreach (var facet in query.Facets.Safe())
            {
                sb.Append("&facets[]=" + facet);
            }

            foreach (var filter in query.Filters.Safe())
            {
                // A filter whose value is a string array repeats its name and value pair once per
                // item under the same index. For example, filter 0 named tag with {"a","b"} gives
                // "&filters[0][name]=tag&filters[0][value]=a&filters[0][name]=tag&filters[0][value]=b".
                if (!filter.Value.IsStringArray())
                {
                    sb.Append("&filters[" + query.Filters.IndexOf(filter) + "][name]=" + filter.Name);
                    sb.Append("&filters[" + query.Filters.IndexOf(filter) + "][value]=" + filter.Value);
                }
                else
                {
                    foreach (var item in (string[])filter.Value)
                    {
                        sb.Append("&filters[" + query.Filters.IndexOf(filter) + "][name]=" + filter.Name);
                        sb.Append("&filters[" + query.Filters.IndexOf(filter) + "][value]=" + item);
                    }
                }
            }

            return sb.ToString();
        }
    }
}
