/*
 * Builds a members-list query string under an empty key. It writes page and count, then an
 * optional search term, then sorting field and direction. Finally it writes each filter's integer
 * type, its value and its integer subType. Every optional part is skipped when absent.
 */
using System.Collections.Generic;
using System.Text;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.Users;
using Eltaria.Mobile.Common.Extensions;

namespace Eltaria.Mobile.Client.EltariaApiClient.Extensions
{
    public static class MembersListRequestExtensions
    {
        public static Dictionary<string, string> AsQueryParameters(this MembersListRequest request)
        {
            var sb = new StringBuilder();
            sb.Append("page=" + request.Page);
            sb.Append("&count=" + request.Count);

            if (request.SearchTerm.IsNotNullOrWhiteSpace())
                sb.Append("&searchTerm=" + request.SearchTerm);

            // Field and direction are written together, and only when a Sorting object is present.
            if (request.Sorting != null)
            {
                sb.Append("&sorting[field]=" + request.Sorting.Field);
                sb.Append("&sorting[descending]=" + request.Sorting.Descending);
            }

            foreach (var filter in request.Filters.Safe())
            {
                // The filter's position from IndexOf is used as the array index. For example,
                // filter 0 with type value 2 and value "x" gives
                // "&filters[0][type]=2&filters[0][value]=x".
                sb.Append("&filters[" + request.Filters.IndexOf(filter) + "][type]=" + (int)filter.Type);

                if(filter.Value != null)
                    sb.Append("&filters[" + request.Filters.IndexOf(filter) + "][value]=" + filter.Value);

                if (filter.SubType.HasValue)
                    sb.Append("&filters[" + request.Filters.IndexOf(filter) + "][subType]=" + (int)filter.SubType.Value);
            }

            var dictionary = new Dictionary<string, string> { { string.Empty, sb.ToString() } };
            return dictionary;
        }
    }
}
