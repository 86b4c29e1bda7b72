namespace Eltaria.Mobile.Core.Services.Search
{
    using Eltaria.DataObject.Post;
    using Eltaria.DataObject.Post.MyContent;
    using Eltaria.Mobile.Client.Clients;
    using Eltaria.Mobile.Common;
    using Eltaria.Mobile.Common.Extensions;
    using Eltaria.Mobile.Common.Utilities;
    using Eltaria.Mobile.Core.Controls.MentionBox;
    using Eltaria.Mobile.Core.Extensions;
    using Eltaria.Mobile.Core.Services.Cache;
    using Eltaria.Mobile.Core.Services.Cdn;
    using Eltaria.Mobile.Core.Services.Members;
    using Eltaria.Mobile.Core.ViewModels.Chat.SubViewModels;
    using Eltaria.Search.Models.ModelBinding;
    using Eltaria.Search.Models.Search;
    using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.Users;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;
    using System.Threading;
    using System.Threading.Tasks;
    using Eltaria.Mobile.Common.Services;

    /// <summary>
    /// Searches posts and colleagues through the search API, and mentions colleagues in posts and
    /// comments. Post searches ask for the facets the results can be narrowed by; the facets the
    /// user picked go back as filters.
    /// </summary>
    public class SearchService : ServiceBase, IMentionBoxSearchService
    {
        /// <summary>
        /// Facets offered on posts, and on the user's own contents.
        /// </summary>
        private static readonly string[] PostFacets = { "categories", "channels", "type" };
        private static readonly string[] MyContentFacets = { "type", "state", "targetNetwork", "displayType" };

        static SearchService _instance;
        private static readonly object Instancelock = new object();

        public static SearchService Instance
        {
            get
            {
                if (_instance == null)
                {
                    lock (Instancelock)
                    {
                        if (_instance == null)
                        {
                            _instance = new SearchService();
                        }
                    }
                }
                return _instance;
            }
        }

        public string MentionCacheKey => "Users";

        #region Posts

        public Task<SearchResult<EltariaPostSdo>> SearchPosts(string searchTerm, CancellationToken ct)
            => SearchPosts(searchTerm, null, ct);

        public Task<SearchResult<EltariaPostSdo>> SearchPosts(string searchTerm, IDictionary<string, FacetResult> selectedFacets, CancellationToken ct)
            => SearchApiHttpClient.Instance.Search(new SearchRequestModelBinding
            {
                Term = searchTerm,
                Facets = PostFacets,
                Filters = ToFilters(selectedFacets)
            }, ct);

        /// <summary>
        /// One page of the posts of a category, with no search term.
        /// </summary>
        public Task<SearchResult<EltariaPostSdo>> SearchPosts(Guid categoryId, int count, int page, CancellationToken ct)
            => SearchApiHttpClient.Instance.Search(new SearchRequestModelBinding
            {
                Filters = new List<Filter> { new Filter { Name = "categories", Value = categoryId } },
                Count = count,
                Page = page
            }, ct);

        /// <summary>
        /// One page of the posts waiting for moderation.
        /// </summary>
        public Task<SearchResult<EltariaPostSdo>> SearchPostsForAdmin(int count, int page, CancellationToken ct)
            => SearchApiHttpClient.Instance.SearchForAdmin(new SearchRequestModelBinding
            {
                Count = count,
                Page = page
            }, ct);

        public Task<SearchResult<MyContentPostSdo>> SearchPostsForMyContents(IDictionary<string, FacetResult> selectedFacets, int count, int page, CancellationToken ct)
            => SearchApiHttpClient.Instance.SearchForMyContents(new SearchRequestModelBinding
            {
                Facets = MyContentFacets,
                Filters = ToFilters(selectedFacets),
                Count = count,
                Page = page
            }, ct);

        /// <summary>
        /// Each picked facet value becomes a filter on that facet.
        /// </summary>
        private static List<Filter> ToFilters(IDictionary<string, FacetResult> selectedFacets)
            => selectedFacets.Safe()
                .Where(f => f.Value != null)
                .Select(f => new Filter { Name = f.Key, Value = f.Value.Filter })
                .ToList();

        #endregion

        #region Users

        /// <summary>
        /// Colleagues to send something to in the chat: the members directory's matches, the user
        /// left out.
        /// </summary>
        public async Task<IEnumerable<ChatShareUserItemViewModel>> UserSearch(CancellationToken ct, string searchTerm, int count = 50)
        {
            var response = await MembersDirectoryService.Instance.MembersList(ct, new MembersListRequest
            {
                SearchTerm = searchTerm,
                Count = count
            });

            var members = response?.PaginatedMembers?.Select(m => m.Item) ?? response?.PaginatedList;
            var currentUserId = EltariaApp.Instance.CurrentUserProfile?.User?.Id;

            return members.Safe()
                .Where(m => m.Id != currentUserId)
                .ToChatShareUserItemViewModels()
                .ToList();
        }

        /// <summary>
        /// Colleagues whose name matches, as the mention list shows them. A failed search gives
        /// an empty list.
        /// </summary>
        public async Task<IEnumerable<MentionBoxUser>> SearchUsers(CancellationToken ct, string searchTerm, int count = 50)
        {
            var result = await SearchApiHttpClient.Instance.SearchUsers(new SearchRequestModelBinding
            {
                Term = searchTerm,
                Count = count
            }, ct);

            return result?.Documents
                .Safe()
                .Select(d => d.Document)
                .Where(u => u != null)
                .Select(u => new MentionBoxUser
                {
                    Id = u.Id,
                    UserFullname = $"{u.FirstName} {u.LastName}".Trim(),
                    UserImageProfileUrl = ImageCdnService.Instance.GetUserProfileImage(u.Id)
                })
                .Take(count)
                .ToList() ?? new List<MentionBoxUser>();
        }

        public string RenderMentionComment(string comment, int atCharacterIndex, string currentSearchTerm, MentionBoxUser user)
        {
            var comm = new StringBuilder(comment);
            try
            {
                // The "@" and the typed term give way to the user's name and a space.
                comm.Remove(atCharacterIndex, currentSearchTerm.Length + 1);
                comm.Insert(atCharacterIndex, $"{user.UserFullname} ");
            }
            catch (Exception ex)
            {
                AppLogger.Instance.TrackException(ex);
            }

            return comm.ToString();
        }

        /// <summary>
        /// The mention is sent as "@[Ann Lee](user:{id})"; EndIndex is the name's last char.
        /// </summary>
        public UserMention CreateUserMention(int atCharacterIndex, MentionBoxUser user)
        {
            return new UserMention
            {
                MentionId = user.Id.ToString(),
                StartIndex = atCharacterIndex,
                EndIndex = atCharacterIndex + user.UserFullname.Length - 1,
                Mention = $"@[{user.UserFullname}](user:{user.Id})",
                UserFullname = user.UserFullname
            };
        }

        public async Task<HashSet<MentionBoxUser>> LoadMentionMemoryCache(HashSet<MentionBoxUser> memoryUsers)
        {
            // A non-empty in-memory set is kept; otherwise the users mentioned lately are read back.
            if (memoryUsers == null || !memoryUsers.Any())
            {
                var mbxCacheKey = CacheService.Instance.ComputeCacheKey("MentionBox", MentionCacheKey);
                var cachedUsers = await CacheService.Instance.GetObjectAsync<IEnumerable<MentionBoxUser>>(mbxCacheKey, nameof(LoadMentionMemoryCache));
                return new HashSet<MentionBoxUser>(cachedUsers.Safe(), GetMentionUserEqualityComparer());
            }

            return memoryUsers;
        }

        public async Task UpdateMentionMemoryCache(HashSet<MentionBoxUser> memoryUsers)
        {
            var mbxCacheKey = CacheService.Instance.ComputeCacheKey("MentionBox", MentionCacheKey);
            await CacheService.Instance.StoreObjectAsync(memoryUsers.ToList(), mbxCacheKey, CacheDurationInMn.Hour, nameof(UpdateMentionMemoryCache), false);
        }

        /// <summary>
        /// Colleagues are told apart by their id.
        /// </summary>
        public IEqualityComparer<MentionBoxUser> GetMentionUserEqualityComparer()
            => new GenericComparer<MentionBoxUser>(u => new { u.Id });

        #endregion
    }
}
