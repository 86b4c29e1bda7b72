/*
 * Builds an invitation-list query string from paging, an optional search query and indexed
 * filters, returned under an empty key. The search query is added only when not blank. Each filter
 * writes its type as an integer and adds a subType entry only when one is set.
 */
using System.Collections.Generic;
using System.Text;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.Invitation;
using Eltaria.Mobile.Common.Extensions;

namespace Eltaria.Mobile.Client.EltariaApiClient.Extensions
{
    public static class InvitationListRequestExtensions
    {
        public static Dictionary<string, string> AsQueryParameters(this InvitationListRequest request)
        {
            var sb = new StringBuilder();
            sb.Append("page=" + request.Page);
            sb.Append("&count=" + request.Count);

            if (request.SearchQuery.IsNotNullOrWhiteSpace())
                sb.Append("&searchQuery=" + request.SearchQuery);

            foreach (var filter in request.Filters.Safe())
            {
                // Indexes come from IndexOf, and enum values are written as integers. For example,
                // a filter at position 1 with type value 3 gives "&filters[1][type]=3".
                sb.Append("&filters[" + request.Filters.IndexOf(filter) + "][type]=" + (int)filter.Type);

                if (filter.SubType.HasValue)
                    sb.Append("&filters[" + request.Filters.IndexOf(filter) + "][subType]=" + (int)filter.SubType.Value);
            }

            var dictionary = new Dictionary<string, string> { { string.Empty, sb.ToString() } };
            return dictionary;
        }
    }
}
