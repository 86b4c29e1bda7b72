/*
 * Turns a participants-list request into a two-entry query-parameter map holding its page and
 * count as strings.
 */
using Eltaria.DataObject.WebAPI.ApiRequests.Chat;

namespace Eltaria.Mobile.Client.Extensions.Chat
{
    public static class GetParticipantsListRequestExtensions
    {
        public static IDictionary<string, string> AsQueryParameters(this GetParticipantsListRequest request)
            => new Dictionary<string, string>
            {
                { "page", request.Page.ToString() },
                { "count", request.Count.ToString() }
            };
    }
}
