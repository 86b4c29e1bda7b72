/*
 * Builds "page=..&count=..&filter=.." from a rooms request as the single entry under an empty key.
 * A null Filter concatenates as nothing, leaving "&filter=" at the end.
 */
using System.Collections.Generic;
using System.Text;
using Eltaria.DataObject.WebAPI.ApiRequests.Chat;

namespace Eltaria.Mobile.Client.EltariaApiClient.Extensions
{
    public static class GetRoomsRequestExtensions
    {
        public static Dictionary<string, string> AsQueryParameters(this GetRoomsRequest request)
        {
            var sb = new StringBuilder();
            sb.Append("page=" + request.Page);
            sb.Append("&count=" + request.Count);
            sb.Append("&filter=" + request.Filter);

            var dictionary = new Dictionary<string, string> { { string.Empty, sb.ToString() } };
            return dictionary;
        }
    }
}
