/*
 * Serves mention-box searches from the fixed participant list passed to the constructor.
 * SearchUsers filters that list by a normalized substring match on full names.
 * RenderMentionComment swaps the typed "@term" for the chosen user's full name in the visible
 * text. CreateUserMention records where that name sits and builds the @[name](user:id) markup for
 * it. The memory-cache members are inert: loading returns an empty set, updating completes at
 * once, and MentionCacheKey throws.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using Diacritics.Extensions;
using MvvmCross;
using Eltaria.DataObject.Inbox;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Common.Utilities;
using Eltaria.Mobile.Core.Controls.MentionBox;
using Eltaria.Mobile.Core.DataCacheService;
using Eltaria.Mobile.Core.Services.Cdn;
using Eltaria.Mobile.Core.Services.Chat;
using Eltaria.Mobile.Core.Services.Tenant.Connector;
using Eltaria.Mobile.Core.Utilities;
using Eltaria.Mobile.Core.ViewModels.Chat.SubViewModels;

namespace Eltaria.Mobile.Core.ViewModels.Chat.Models
{
    public class MentionBoxRoomSearchService : IMentionBoxSearchService
    {
        private IEnumerable<ChatRoomDetailParticipantViewModel> _participants;

        public MentionBoxRoomSearchService(IEnumerable<ChatRoomDetailParticipantViewModel> participants)
        {
            _participants = participants;
        }

        /// <summary>
        /// Reading this key always throws NotSupportedException, so callers must not ask this
        /// service for a cache key.
        /// </summary>
        public string MentionCacheKey => throw new System.NotSupportedException();

        public UserMention CreateUserMention(int atCharacterIndex, MentionBoxUser user)
        {
            // EndIndex is inclusive. With "@" at index 4 and the name "Ann Lee" (7 characters),
            // EndIndex is 4 + 7 - 1 = 10. That matches the name as RenderMentionComment inserts
            // it, starting at index 4 in place of the "@".
            return new UserMention()
            {
                StartIndex = atCharacterIndex,
                EndIndex = atCharacterIndex + user.UserFullname.Length - 1,
                Mention = $"@[{user.UserFullname}](user:{user.Id})",
                UserFullname = user.UserFullname
            };
        }

        public IEqualityComparer<MentionBoxUser> GetMentionUserEqualityComparer()
        {
            // Users are keyed by an anonymous object holding only Id, so name or image differences
            // do not affect equality.
            return new GenericComparer<MentionBoxUser>(u => new { u.Id });
        }

        public Task<HashSet<MentionBoxUser>> LoadMentionMemoryCache(HashSet<MentionBoxUser> memoryUsers)
        {
           return Task.FromResult(new HashSet<MentionBoxUser>());
        }

        public string RenderMentionComment(string comment, int atCharacterIndex, string currentSearchTerm, MentionBoxUser user)
        {
            // Set Fullmame as the notated mention

            StringBuilder sb = new StringBuilder(comment);

            try
            {
                // Removes the "@" plus the typed term, then inserts the full name and a space. For
                // example, "Hi @jo" with index 3 and term "jo" becomes "Hi John Doe ". If an index
                // is out of range the exception is logged and the builder's current text is
                // returned.
                sb.Remove(atCharacterIndex, currentSearchTerm.Length + 1);
                sb.Insert(atCharacterIndex, $"{user.UserFullname} ");
            }
            catch (Exception e)
            {
                AppLogger.Instance.TrackException(e);
            }

            return sb.ToString();
        }

        public Task<IEnumerable<MentionBoxUser>> SearchUsers(CancellationToken ct, string searchTerm, int count = 50)
        {
            // Both the name and the term have surrogate code units (\p{Cs}) removed, are
            // lower-cased invariantly and lose diacritics, so the term "elo" matches "Éloïse". The
            // query is deferred and runs when the result is enumerated.
            var result = _participants.Safe()
                .Where(p => Regex.Replace(p.Fullname, @"\p{Cs}", "").ToLowerInvariant().RemoveDiacritics()
                    .Contains(Regex.Replace(searchTerm, @"\p{Cs}", "")
                        .ToLowerInvariant().RemoveDiacritics()))
                .Select(p => new MentionBoxUser()
                {
                    Id = p.Id,
                    UserFullname = p.Fullname,
                    UserImageProfileUrl = ImageCdnService.Instance.GetUserProfileImage(p.Id)
                });

            return Task.FromResult(result);
        }

        public Task UpdateMentionMemoryCache(HashSet<MentionBoxUser> memoryUsers)
        {
            return Task.CompletedTask;
        }
    }
}
