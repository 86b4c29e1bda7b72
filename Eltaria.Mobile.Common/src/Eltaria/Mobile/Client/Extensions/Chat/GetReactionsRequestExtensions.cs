/*
 * Builds the query parameters for fetching the reactions on one message: its group, group id and
 * message id.
 */
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.Chat;
using System.Text;

namespace Eltaria.Mobile.Client.Extensions.Chat
{
    public static class GetReactionsRequestExtensions
    {
        public static Dictionary<string, string> AsQueryParameters(this GetReactionsRequest request)
        {
            StringBuilder sb = new StringBuilder();

            // Appending through StringBuilder writes nothing for a null Group, so the group key
            // always holds a string, possibly empty.
            sb.Append(request.Group);

            return new Dictionary<string, string>
            {
                { "group", sb.ToString() },
                { "groupId", request.GroupId.ToString() },
                { "messageId", request.MessageId.ToString() }
            };
        }
    }
}
