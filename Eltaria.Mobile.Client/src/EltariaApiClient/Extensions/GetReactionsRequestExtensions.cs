/*
 * Concatenates the group, groupId and messageId values into one query string without escaping. It
 * is returned as the only dictionary entry, under an empty key. For example:
 * "group=x&groupId=1&messageId=5".
 */
using System.Collections.Generic;
using System.Text;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.Chat;

namespace Eltaria.Mobile.Client.EltariaApiClient.Extensions
{
    public static class GetReactionsRequestExtensions
    {
        public static Dictionary<string, string> AsQueryParameters(this GetReactionsRequest request)
        {
            var sb = new StringBuilder();
            sb.Append("group=" + request.Group);
            sb.Append("&groupId=" + request.GroupId);
            sb.Append("&messageId=" + request.MessageId);

            var dictionary = new Dictionary<string, string> { { string.Empty, sb.ToString() } };
            return dictionary;
        }
    }
}
