/*
 * Wraps the web API's user-publishing endpoints. Each method builds a route and any query pairs,
 * then forwards them to the shared WebApiHttpClient. The client's task is returned without
 * awaiting, so results and faults surface to the caller. Submitting is a POST of the post object.
 * Listing, media context, URL info and edit loading are GETs that take a cancellation token. The
 * shared instance is created lazily with the same double-checked lock pattern.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading;
using System.Threading.Tasks;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.UserPublishing;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.UserPublishing;
using Eltaria.DataObject.SocialNetwork;
using Eltaria.DataObject.UserPublishing;
using Eltaria.Mobile.Client.Clients;

namespace Eltaria.Mobile.Core.Services.UserPublishing
{
    internal class UserPublishingService : ServiceBase
    {
        private static readonly object Instancelock = new object();
        private static UserPublishingService _instance;
        public static UserPublishingService Instance
        {
            get
            {
                if (_instance != null)
                {
                    return _instance;
                }
                // The lock plus the inner null check ensure that threads racing past the outer
                // check still produce a single instance.
                lock (Instancelock)
                {
                    if (_instance == null)
                    {
                        _instance = new UserPublishingService();
                    }
                }
                return _instance;
            }
        }

        public Task<SubmitUserPublishingPostResponsePcl> SubmitAsync(UserPublishingPostSdo userPublishingPost)
        {
            // Unlike the GET methods, no cancellation token is passed here, so a caller cannot
            // cancel the submit through this method.
            return WebApiHttpClient.Instance.PostAsync<SubmitUserPublishingPostResponsePcl>(
                serviceMethodName: "/UserPublishing",
                request: userPublishingPost);
        }
    

public Task<UserPublishingListResponsePcl> GetSubmitedPostsList(UserPublishingListRequestPcl userPublishingListRequest,CancellationToken ct)
{
    // maxDate is formatted with the invariant culture; filterType uses parameterless ToString(),
    // so its query text follows the type's default formatting.
    var requestParams = new List<KeyValuePair<string, string>>
    {
        new KeyValuePair<string, string>("maxDate", Convert.ToString(userPublishingListRequest.MaxDate, CultureInfo.InvariantCulture)),
        new KeyValuePair<string, string>("filterType",
            userPublishingListRequest.FilterType.ToString()),
    };

    // The route ends in a slash, unlike the other routes, and the filters travel as query pairs
    // rather than path segments.
    return WebApiHttpClient.Instance.GetAsync<UserPublishingListResponsePcl>(
        serviceMethodName: "/UserPublishing/List/",
        cancelationToken: ct,
        queryParams: requestParams);
}

public Task<LoadMediaContextResponsePcl> LoadMediaContextAsync(Guid pscId,CancellationToken ct)
{
    // Interpolating the Guid uses its default format, hyphenated hex digits with no braces, so the
    // path ends in a value shaped like 8-4-4-4-12 characters.
    return WebApiHttpClient.Instance.GetAsync<LoadMediaContextResponsePcl>(
        serviceMethodName:$"/UserPublishing/LoadMediaContext/{pscId}",
        cancelationToken: ct);
}

public Task<LoadUrlTagsResponsePcl> GetUrlInfos(string linkUrl, SocialNetworkNameSdo sonName, CancellationToken ct)
{
    // The query keys come from nameof, so they are "linkUrl" and "sonName". Renaming either
    // parameter changes the key the server receives.
    var requestParams = new List<KeyValuePair<string, string>>
    {
        new KeyValuePair<string, string>(nameof(linkUrl), linkUrl),
        new KeyValuePair<string, string>(nameof(sonName), sonName.ToString()),
    };
    return WebApiHttpClient.Instance.GetAsync<LoadUrlTagsResponsePcl>(
        serviceMethodName:$"/UserPublishing/GetUrlInfos",
        cancelationToken:ct,
        queryParams:requestParams);
}

        public Task<UserPublishingPostSdo> LoadEditAsync(Guid potId, CancellationToken ct)
        {
            // The response is read directly as UserPublishingPostSdo, the same type SubmitAsync
            // sends, so a loaded post can be edited and resubmitted without conversion.
            return WebApiHttpClient.Instance.GetAsync<UserPublishingPostSdo>(
                serviceMethodName: $"/UserPublishing/{potId}",
                cancelationToken: ct);
        }

    }
}
