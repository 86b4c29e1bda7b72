/*
 * Builds the page, count and filter query parameters for listing chat rooms.
 */
using Eltaria.DataObject.WebAPI.ApiRequests.Chat;
using System.Text;

namespace Eltaria.Mobile.Client.Extensions.Chat
{
    public static class GetRoomsRequestExtensions
    {
        public static Dictionary<string,string> AsQueryParameters(this GetRoomsRequest request)
        {
            StringBuilder sb = new StringBuilder();

            // Appending through StringBuilder turns a null Filter into an empty string, so the
            // filter key is always present with a non-null value.
            sb.Append(request.Filter);

            return new Dictionary<string, string>
            {
                { "page", request.Page.ToString() },
                { "count", request.Count.ToString() },
                { "filter", sb.ToString() }
            };

        }
    }
}
