/*
 * Writes the message count and, only when the continuation token is not blank, the token into one
 * query string under an empty key. For example, Count 50 with no token gives just "count=50".
 */
using System.Collections.Generic;
using System.Text;
using Eltaria.DataObject.WebAPI.ApiRequests.Chat;
using Eltaria.Mobile.Common.Extensions;

namespace Eltaria.Mobile.Client.EltariaApiClient.Extensions
{
    public static class GetRoomMessagesRequestExtensions
    {
        public static IDictionary<string, string> AsQueryParameters(this GetRoomMessagesRequest request)
        {
            var sb = new StringBuilder();
            sb.Append($"count={request.Count}");

            if (!request.ContinuationToken.IsNullOrWhiteSpace())
            {
                sb.Append($"&continuationToken=" + request.ContinuationToken);
            }

            var dictionary = new Dictionary<string, string> { { string.Empty, sb.ToString() } };
            return dictionary;
        }
    }
}
