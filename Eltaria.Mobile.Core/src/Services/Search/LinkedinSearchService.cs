/*
 * Provides LinkedIn people search and mention handling for a mention box through one lazily
 * created shared instance. SearchUsers queries the backend's LinkedIn user search for the
 * organisation stored by SetPageId and maps each hit to a MentionBoxUser. RenderMentionComment
 * then splices the chosen name into the comment text, and CreateUserMention records where that
 * name sits. Picked users are kept in a HashSet keyed on full name, which LoadMentionMemoryCache
 * fills from the cache service when it is empty and UpdateMentionMemoryCache writes back. The
 * organisation value is shared instance state, so SetPageId has to run before SearchUsers for it
 * to be sent.
 */
namespace Eltaria.Mobile.Core.Services.Search
{
    using Eltaria.DataObject.SocialNetwork;
    using Eltaria.DataObject.WebAPI.ApiResponses.SocialNetwork;
    using Eltaria.Mobile.Client.Clients;
    using Eltaria.Mobile.Common;
    using Eltaria.Mobile.Common.Extensions;
    using Eltaria.Mobile.Common.Utilities;
    using Eltaria.Mobile.Core.Controls.MentionBox;
    using Eltaria.Mobile.Core.Services.Cache;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Net;
    using System.Text;
    using System.Threading;
    using System.Threading.Tasks;
    using Eltaria.Mobile.Common.Services;

    public class LinkedinSearchService : ServiceBase, IMentionBoxSearchService
    {
        static LinkedinSearchService _instance;
        string OrganisationUrl = string.Empty;
        private static readonly object Instancelock = new object();

        /// <summary>
        /// This is the second part of the cache key used by both cache methods, which gives this
        /// service's mention list its own cache entry.
        /// </summary>
        public string MentionCacheKey
        {
            get
            {
                return "Linkedin";
            }
        }

        public static LinkedinSearchService Instance
        {
            get
            {
                if (_instance == null)
                {
                    lock (Instancelock)
                    {
                        if (_instance == null)
                        {
                            _instance = new LinkedinSearchService();
                        }
                    }
                }
                return _instance;
            }
        }

        public async Task<IEnumerable<MentionBoxUser>> SearchUsers(CancellationToken ct, string searchTerm, int count = 50)
        {
            var subRouteParameters = new List<KeyValuePair<string, string>>()
            {
                new KeyValuePair<string, string>("q", searchTerm),
                new KeyValuePair<string, string>("targetedAccount", WebUtility.UrlEncode(OrganisationUrl))
            };

            var largeProfileEndpoint = $"/SocialNetwork/{SocialNetworkNameSdo.linkedin}/SearchUsers";
            SearchUserResponsePcl response = await WebApiHttpClient.Instance.GetAsync<SearchUserResponsePcl>(largeProfileEndpoint, ct, subRouteParameters);
            if (response == null || !response.Success)
            {
                return new List<MentionBoxUser>();
            }

            // Each user gets Id set to Guid.Empty and keeps the LinkedIn id in MentionId. Results
            // are sorted by full name and only the first count are kept, so with a count of 50 and
            // 80 hits, the 50 names that come first alphabetically are returned.
            return response.Users
                .Safe()
                .Select(user => new MentionBoxUser
                {
                    Id = Guid.Empty,
                    MentionId = user.Id,
                    UserFullname = user.Username,
                    UserImageProfileUrl = user.ProfileImage
                })
                .OrderBy(user => user.UserFullname)
                .Take(count)
                .ToList();
        }

        public string RenderMentionComment(string comment, int atCharacterIndex, string currentSearchTerm, MentionBoxUser user)
        {
            var comm = new StringBuilder(comment);
            try
            {
                // This removes the typed term together with its leading @ and puts the full name
                // and a trailing space in its place. For example, with "Hi @jo", index 3 and term
                // "jo", three characters are removed and the result is "Hi Jon Doe ". Any
                // exception, such as an index past the end, is logged and the builder's current
                // text is returned.
                comm.Remove(atCharacterIndex, currentSearchTerm.Length + 1); //+1 for the "@" sign
                comm.Insert(atCharacterIndex, $"{user.UserFullname} ");
            }
            catch (Exception ex)
            {
                AppLogger.Instance.TrackException(ex);
            }

            return comm.ToString();
        }

        public UserMention CreateUserMention(int atCharacterIndex, MentionBoxUser user)
        {
            // EndIndex points just past the name and leaves out the trailing space: a 7-character
            // name at index 3 gives a range of 3 to 10.
            return new UserMention
            {
                MentionId = user.MentionId,
                StartIndex = atCharacterIndex,
                EndIndex = atCharacterIndex + user.UserFullname.Length,
                Mention = user.UserFullname,
                UserFullname = user.UserFullname
            };
        }

        public async Task<HashSet<MentionBoxUser>> LoadMentionMemoryCache(HashSet<MentionBoxUser> memoryUsers)
        {
            // Storage is read only when the set is null or empty; a set that already holds users
            // is returned as is. A rebuilt set always uses the full-name comparer.
            if (memoryUsers == null || !memoryUsers.Any())
            {
                var mbxCacheKey = CacheService.Instance.ComputeCacheKey("MentionBox", MentionCacheKey);
                var cachedUsers = await CacheService.Instance.GetObjectAsync<IEnumerable<MentionBoxUser>>(mbxCacheKey, nameof(LoadMentionMemoryCache));
                return cachedUsers.Safe().Any() ? new HashSet<MentionBoxUser>(cachedUsers, GetMentionUserEqualityComparer()) : new HashSet<MentionBoxUser>(GetMentionUserEqualityComparer());
            }

            return memoryUsers;
        }

        public async Task UpdateMentionMemoryCache(HashSet<MentionBoxUser> memoryUsers)
        {
            var mbxCacheKey = CacheService.Instance.ComputeCacheKey("MentionBox", MentionCacheKey);
            await CacheService.Instance.StoreObjectAsync(memoryUsers.ToList(), mbxCacheKey, CacheDurationInMn.Hour, nameof(UpdateMentionMemoryCache), false);
        }

        public IEqualityComparer<MentionBoxUser> GetMentionUserEqualityComparer()
        {
            // The key handed to the comparer holds only UserFullname, so MentionId and the profile
            // image play no part in it.
            return new GenericComparer<MentionBoxUser>(u => new { u.UserFullname });
        }

        public void SetPageId(string pageId)
        {
            OrganisationUrl = pageId;
        }
    }
}
