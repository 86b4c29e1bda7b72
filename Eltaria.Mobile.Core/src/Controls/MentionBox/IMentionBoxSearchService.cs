/*
 * Contract for mention search, for turning a picked user into comment text and a mention record,
 * and for a remembered-user set.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Eltaria.Mobile.Core.Controls.MentionBox
{
    public interface IMentionBoxSearchService
    {
        string MentionCacheKey { get; }

        Task<IEnumerable<MentionBoxUser>> SearchUsers(CancellationToken ct, string searchTerm, int count = 50);
        
        /// <summary>
        /// Gets the comment, the at-sign index, the term typed so far and the chosen user, and
        /// returns the new comment text.
        /// </summary>
        string RenderMentionComment(string comment, int atCharacterIndex, string currentSearchTerm, MentionBoxUser user);
        
        UserMention CreateUserMention(int atCharacterIndex, MentionBoxUser user);
        Task<HashSet<MentionBoxUser>> LoadMentionMemoryCache(HashSet<MentionBoxUser> memoryUsers);
        Task UpdateMentionMemoryCache(HashSet<MentionBoxUser> memoryUsers);
        IEqualityComparer<MentionBoxUser> GetMentionUserEqualityComparer();
    }
}
