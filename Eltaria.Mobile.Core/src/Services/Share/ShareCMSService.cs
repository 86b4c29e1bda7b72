/*
 * Client-side calls for share CMS content and the user's consent to it: a list request, plus
 * consent add and remove calls. When the server reports success, the consent calls drop cached
 * share details so the next read fetches fresh data. One lazily created instance is reached
 * through Instance.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;
using Eltaria.DataObject.ShareCMS.Responses;
using Eltaria.DataObject.SocialNetwork;
using Eltaria.Mobile.Client.Clients;
using Eltaria.Mobile.Core.Services.Cache;

namespace Eltaria.Mobile.Core.Services.Share;

public class ShareCMSService : ServiceBase
{
    private static readonly object Instancelock = new object();
    private static ShareCMSService _instance;
    /// <summary>
    /// Double-checked lock: the outer null test skips locking once the instance exists, and the
    /// inner one stops two racing threads from each creating an instance.
    /// </summary>
    public static ShareCMSService Instance
    {
        get
        {
            if (_instance == null)
                lock (Instancelock)
                {
                    if (_instance == null)
                        _instance = new ShareCMSService();
                }
            return _instance;
        }
    }

    public Task<ListShareCmsResponseSdo> ListShareCms(CancellationToken ct)
    {
        return WebApiHttpClient.Instance.GetAsync<ListShareCmsResponseSdo>("/ShareCms", ct);
    }

    public async Task<ControllerResponsePcl> AddConsent(Guid id)
    {
        var result = await WebApiHttpClient.Instance.PutAsync<ControllerResponsePcl>($"ShareCms/{id}/UserConsent", null);
        // A null or unsuccessful response leaves the cache as it is. Only a confirmed change
        // clears entries matched by the share-details name and the case-study network name.
        if (result != null && result.Success)
        {
            var cacheKeys = new List<string>
            {
                "GetShareDetails", SocialNetworkNameSdo.EltariaShareCaseStudy.ToString()
            };
            await CacheService.Instance.ClearCacheThatContainsKeys(cacheKeys);
        }

        return result;
    }

    public async Task<ControllerResponsePcl> RemoveConsent(Guid id)
    {
        // Same cache handling as AddConsent, but the consent is removed with a DELETE and no
        // request body.
        var result = await WebApiHttpClient.Instance.DeleteAsync<ControllerResponsePcl>($"ShareCms/{id}/UserConsent");
        if (result != null && result.Success)
        {
            var cacheKeys = new List<string>
            {
                "GetShareDetails", SocialNetworkNameSdo.EltariaShareCaseStudy.ToString()
            };
            await CacheService.Instance.ClearCacheThatContainsKeys(cacheKeys);
        }

        return result;
    }
}
