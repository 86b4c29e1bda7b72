/*
 * Fetches one internal-content post from the web API and caches it for a day under a key built
 * from the post id and comment flag. GetInternalContentPostAsync checks the cache unless a refresh
 * is forced, then queries the server, turns each returned media item into an attachment record and
 * caches the enriched post.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.Posts;
using Eltaria.Mobile.Common.Models.ApiExtended;
using Eltaria.Mobile.Core.Services.Cache;
using Eltaria.Mobile.Client.Clients;

namespace Eltaria.Mobile.Core.Services.Posts;

internal class InternalContentService : ServiceBase
{
	private static readonly object Instancelock = new object();
	private static InternalContentService _instance;
	private const string RootCacheKey = "InternalContent";

	/// <summary>
	/// Created lazily; the second null check inside the lock stops two threads that both saw null
	/// from each creating an instance.
	/// </summary>
	public static InternalContentService Instance
	{
		get
		{
			if (_instance == null)
			{
				lock (Instancelock)
				{
					if (_instance == null)
					{
						_instance = new InternalContentService();
					}
				}
			}

			return _instance;
		}
	}

	public async Task<InternalContentPostExtended> GetInternalContentPostAsync(Guid postId, bool displayComment,
		Guid? pscId, CancellationToken ct, bool forceRefresh = false)
	{
		// Fetching the same post with and without comments gives two different keys, so the two
		// results are cached separately.
		string cacheKey = CacheService.Instance.ComputeCacheKey(RootCacheKey, nameof(GetInternalContentPostAsync), postId.ToString(), displayComment.ToString());

		if (!forceRefresh)
		{
			var cachedObject = await CacheService.Instance.GetObjectAsync<InternalContentPostExtended>(cacheKey, nameof(GetInternalContentPostAsync));
			if (cachedObject != null)
			{
				return cachedObject;
			}
		}

		var query = new System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string, string>>
		{
			new("postId", postId.ToString()), new("displayComment", displayComment.ToString()), new("pscId", pscId?.ToString())
		};
		var internalContentPost = await WebApiHttpClient.Instance.GetAsync<InternalContentPostExtended>("/Posts/GetInternalContentPost", ct, query);

		// A null response returns before the store step, so nothing is cached and the next call
		// goes to the server again.
		if (internalContentPost == null)
		{
			return null;
		}

		// Only image items get an IconUrl, and it reuses the download URL; other media types leave
		// it unset.
		if (internalContentPost.Medias.Any())
		{
			var medias = internalContentPost.Medias.Select(m =>
			{
				var media = new InternalContentPostMediaExtended
				{
					DownloadUrl = m.DataUrl,
					FileName = m.MediaTitle,
					MediaType = m.MediaType,
					MedId = m.MedId,
					PreviewUrl = m.DataViewUrl
				};
				if (m.MediaType == MediaTypePCL.image)
				{
					media.IconUrl = m.DataUrl;
				}
				return media;
			}).ToList();

			internalContentPost.MediasAttachments = medias;
		}

		await CacheService.Instance.StoreObjectAsync(internalContentPost, cacheKey, CacheDurationInMn.Day, nameof(GetInternalContentPostAsync));

		return internalContentPost;
	}

}
