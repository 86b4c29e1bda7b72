/*
 * Turns a LeaveRoomRequest into query parameters by joining its user ids into one comma-separated
 * value.
 */
using Eltaria.DataObject.WebAPI.ApiRequests.Chat;
using System.Text;

namespace Eltaria.Mobile.Client.Extensions.Chat
{
    public static class LeaveRoomRequestExtensions
    {
        /// <summary>
        /// Produces a single "userids" entry: every id in request.UserIds, separated by commas.
        /// </summary>
        public static IDictionary<string, string> AsQueryParameters(this LeaveRoomRequest request)
        {
            StringBuilder strBuilder = new StringBuilder();

            foreach(Guid userId in request.UserIds)
            {
                // The comma goes only before the second and later ids, so two ids give "id1,id2"
                // and an empty list gives an empty value.
                if (strBuilder.Length > 0) strBuilder.Append(',');
                strBuilder.Append(userId.ToString());
            }

            return new Dictionary<string, string>
            {
                { "userids", strBuilder.ToString() }
            };
        }
    }
}
