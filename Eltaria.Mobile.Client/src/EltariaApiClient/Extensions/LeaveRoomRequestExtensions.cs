/*
 * Writes "userids=" followed by the string form of UserIds. This is the only query entry, under an
 * empty key.
 */
using System.Collections.Generic;
using System.Text;
using Eltaria.DataObject.WebAPI.ApiRequests.Chat;

namespace Eltaria.Mobile.Client.EltariaApiClient.Extensions
{
    public static class LeaveRoomRequestExtensions
    {
        public static IDictionary<string, string> AsQueryParameters(this LeaveRoomRequest request)
        {
            var sb = new StringBuilder();
            sb.Append("userids=" + request.UserIds);

            var dictionary = new Dictionary<string, string> { { string.Empty, sb.ToString() } };
            return dictionary;
        }
    }
}
