/*
 * Turns a user challenge list request into "page" and "count" query parameters, each rendered with
 * ToString.
 */
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.Challenge;
using System.Collections.Generic;

namespace Eltaria.Mobile.Client.Extensions.Challenge
{
    public static class UserChallengeListRequestExtensions
    {
        public static Dictionary<string, string> AsQueryParameters(this UserChallengeListRequest request)
        {
            return new Dictionary<string, string>
            {
                { "page", request.Page.ToString() },
                { "count", request.Count.ToString() }
            };
        }

    }
}
