/*
 * Serializes a challenge-list request as "page=..&count=..", for example "page=3&count=25". It is
 * the only entry, stored under an empty key.
 */
using System.Collections.Generic;
using System.Text;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.Challenge;

namespace Eltaria.Mobile.Client.EltariaApiClient.Extensions
{
    public static class UserChallengeListRequestExtensions
    {
        public static Dictionary<string, string> AsQueryParameters(this UserChallengeListRequest request)
        {
            var sb = new StringBuilder();
            sb.Append("page=" + request.Page);
            sb.Append("&count=" + request.Count);

            var dictionary = new Dictionary<string, string> { { string.Empty, sb.ToString() } };
            return dictionary;
        }
    }
}
