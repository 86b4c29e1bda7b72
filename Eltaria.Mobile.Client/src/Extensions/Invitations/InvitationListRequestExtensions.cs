/*
 * Builds invitation list query parameters: page and count, an optional escaped search text, and
 * indexed filter entries.
 */
using System.Collections.Generic;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.Invitation;
using Eltaria.Mobile.Common.Extensions;

namespace Eltaria.Mobile.Client.Extensions.Invitations
{
    public static class InvitationListRequestExtensions
    {
        public static Dictionary<string, string> AsQueryParameters(this InvitationListRequest request)
        {
            var result = new Dictionary<string, string>
            {
                { "page", request.Page.ToString() },
                { "count", request.Count.ToString() }
            };

            // The search text is escaped here, for example "a b" becomes "a%20b". Blank text adds
            // no key.
            if (request.SearchQuery.IsNotNullOrWhiteSpace())
            {
                result.Add("searchQuery", Uri.EscapeDataString(request.SearchQuery));
            }

            // Keys use each filter's list position, so the second filter yields
            // "filters[1][type]". Because IndexOf finds the first equal item, two equal filters
            // produce the same key, and Dictionary.Add throws ArgumentException.
            foreach (var filter in request.Filters.Safe())
            {
                result.Add(
                    $"filters[{request.Filters.IndexOf(filter)}][type]",
                    ((int)filter.Type).ToString());

                if (filter.SubType.HasValue)
                {
                    result.Add(
                        $"filters[{request.Filters.IndexOf(filter)}][subType]",
                        ((int)filter.SubType.Value).ToString());
                }
            }

            return result;
        }
    }
}
