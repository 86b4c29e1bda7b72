/*
 * Lets the mention box search and insert Twitter accounts in a comment. SearchUsers asks the
 * server for accounts matching the typed term and maps them to MentionBoxUser, with the handle
 * standing in as the full name. Once one is picked, RenderMentionComment puts its handle into the
 * text, and CreateUserMention records where that handle sits. The last accounts are kept in the
 * cache under the "Twitter" mention key, and the equality comparer treats two entries with the
 * same handle as one account.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Eltaria.DataObject.SocialNetwork;
using Eltaria.DataObject.WebAPI.ApiResponses.SocialNetwork;
using Eltaria.Mobile.Client.Clients;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Common.Utilities;
using Eltaria.Mobile.Core.Controls.MentionBox;
using Eltaria.Mobile.Core.Services.Cache;

namespace Eltaria.Mobile.Core.Services.SocialNetworks
{
    /// <summary>
    /// Mention search for a tweet: Twitter accounts found by the server, mentioned by their handle
    /// ("@handle"), the last ones kept in the mention box's cache for an hour.
    /// </summary>
    public partial class TwitterService : IMentionBoxSearchService
    {
        /// <summary>
        /// Combined with "MentionBox" to make the cache key used by both cache methods.
        /// </summary>
        public string MentionCacheKey => "Twitter";

        public async Task<IEnumerable<MentionBoxUser>> SearchUsers(CancellationToken ct, string searchTerm, int count = 50)
        {
            // The term goes as the q query parameter.
            var subRouteParameters = new List<KeyValuePair<string, string>>
            {
                new KeyValuePair<string, string>("q", searchTerm)
            };

            var response = await WebApiHttpClient.Instance.GetAsync<SearchUserResponsePcl>($"/SocialNetwork/{SocialNetworkNameSdo.twitter}/SearchUsers", ct, subRouteParameters);
            // A failed call gives an empty list, never null.
            if (response == null || !response.Success)
            {
                return new List<MentionBoxUser>();
            }

            // Twitter accounts have no app user id, so Id stays Guid.Empty and the Twitter id goes
            // in MentionId.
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

        /// <summary>
        /// "@" and the typed term are replaced by "@handle ".
        /// </summary>
        public string RenderMentionComment(string comment, int atCharacterIndex, string currentSearchTerm, MentionBoxUser user)
        {
            var comm = new StringBuilder(comment);
            try
            {
                // Removes the "@" and the typed term: for "hi @jo" with index 3 and term "jo",
                // three characters go and "@john " is inserted, giving "hi @john ". An index out
                // of range or a null term throws before anything changes, so the comment comes
                // back as it was.
                comm.Remove(atCharacterIndex, currentSearchTerm.Length + 1);
                comm.Insert(atCharacterIndex, $"@{user.UserFullname} ");
            }
            catch (Exception ex)
            {
                AppLogger.Instance.TrackException(ex);
            }

            return comm.ToString();
        }

        public UserMention CreateUserMention(int atCharacterIndex, MentionBoxUser user)
        {
            // EndIndex covers the "@" and the handle but not the trailing space: index 3 and
            // handle "john" give 3 to 8.
            return new UserMention
            {
                MentionId = user.MentionId,
                StartIndex = atCharacterIndex,
                EndIndex = atCharacterIndex + user.UserFullname.Length + 1,
                Mention = $"@{user.UserFullname}",
                UserFullname = user.UserFullname
            };
        }

        public async Task<HashSet<MentionBoxUser>> LoadMentionMemoryCache(HashSet<MentionBoxUser> memoryUsers)
        {
            // The cache is read only when the in-memory set is null or empty; a set with entries
            // is returned as it is.
            if (memoryUsers == null || !memoryUsers.Any())
            {
                var mbxCacheKey = CacheService.Instance.ComputeCacheKey("MentionBox", MentionCacheKey);
                var cachedUsers = await CacheService.Instance.GetObjectAsync<IEnumerable<MentionBoxUser>>(mbxCacheKey, nameof(LoadMentionMemoryCache));
                // A missing or empty cache gives a new empty set; both sets compare entries by
                // handle.
                return cachedUsers.Safe().Any() ? new HashSet<MentionBoxUser>(cachedUsers, GetMentionUserEqualityComparer()) : new HashSet<MentionBoxUser>(GetMentionUserEqualityComparer());
            }

            return memoryUsers;
        }

        public async Task UpdateMentionMemoryCache(HashSet<MentionBoxUser> memoryUsers)
        {
            var mbxCacheKey = CacheService.Instance.ComputeCacheKey("MentionBox", MentionCacheKey);
            // Stored as a list for an hour, replacing what was cached.
            await CacheService.Instance.StoreObjectAsync(memoryUsers.ToList(), mbxCacheKey, CacheDurationInMn.Hour, nameof(UpdateMentionMemoryCache), false);
        }

        /// <summary>
        /// Accounts with the same handle are the same account.
        /// </summary>
        public IEqualityComparer<MentionBoxUser> GetMentionUserEqualityComparer()
        {
            // Only the handle is compared, so two entries with the same handle count as one
            // account whatever their ids.
            return new GenericComparer<MentionBoxUser>(u => new { u.UserFullname });
        }
    }
}
