/*
 * Builds an escaped query string from a kudos request and returns it as the single entry of a
 * dictionary.
 */
using System.Collections.Generic;
using System.Text;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.Kudos;

namespace Eltaria.Mobile.Client.EltariaApiClient.Extensions
{
    public static class GiveKudosRequestExtensions
    {
        /// <summary>
        /// The bool is written as "True" or "False" because it is concatenated.
        /// </summary>
        public static Dictionary<string, string> AsQueryParameters(this GiveKudosRequestPcl request)
        {
            var sb = new StringBuilder();
            sb.Append("isPrivate=" + request.IsPrivate);
            // A null message is sent as an empty value rather than dropped, so the message key is
            // always present.
            sb.Append("&message=" + System.Uri.EscapeDataString(request.Message ?? string.Empty));

            // The whole query string is the value under one empty-string key, not one entry per
            // parameter.
            var dictionary = new Dictionary<string, string> { { string.Empty, sb.ToString() } };
            return dictionary;
        }
    }
}
