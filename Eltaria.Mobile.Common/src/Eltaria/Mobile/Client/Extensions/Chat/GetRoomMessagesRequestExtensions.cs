/*
 * Builds the query parameters for fetching room messages: count is always sent, and the
 * continuation token only when one is given.
 */
using Eltaria.DataObject.WebAPI.ApiRequests.Chat;

namespace Eltaria.Mobile.Client.Extensions.Chat
{
    public static class GetRoomMessagesRequestExtensions
    {
        public static IDictionary<String, String> AsQueryParameters(this GetRoomMessagesRequest request)
        {
            Dictionary<string, string> result = new Dictionary<string, string>
            {
                { "count", request.Count.ToString() }
            };

            // A null or empty token is left out entirely rather than sent as an empty value.
            if (!string.IsNullOrEmpty(request.ContinuationToken))
            {
                result.Add("continuationToken", request.ContinuationToken);
            }

            return result;
        }
    }
}
