/*
 * Serializes a participants-list request into one unescaped query string stored under an empty
 * key. For example, Page 2 and Count 20 give "page=2&count=20", the dictionary's single entry.
 */
using System.Collections.Generic;
using System.Text;
using Eltaria.DataObject.WebAPI.ApiRequests.Chat;

namespace Eltaria.Mobile.Client.EltariaApiClient.Extensions
{
    public static class GetParticipantsListRequestExtensions
    {
        public static IDictionary<string, string> AsQueryParameters(this GetParticipantsListRequest request)
        {
            var sb = new StringBuilder();
            sb.Append("page=" + request.Page);
            sb.Append("&count=" + request.Count);

            var dictionary = new Dictionary<string, string> { { string.Empty, sb.ToString() } };
            return dictionary;
        }
    }
}
