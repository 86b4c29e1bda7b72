/*
 * Maps each kind of cached data to a lifetime, one CacheDurationInMn constant per kind. Callers
 * pass one of these when storing. EltariaMemoryCache and L1L2Cache cast it to int and add that
 * many minutes to the time of storage, and 0 means no expiry. Many kinds share the same member, so
 * changing one member's number changes the lifetime of every constant that uses it.
 */
namespace Eltaria.Mobile.Core.Services.Cache
{
    /// <summary>
    /// These are const fields, so C# copies each value into every compiled caller. A caller in
    /// another assembly keeps the old duration until it is rebuilt. The class holds no state of its
    /// own.
    /// </summary>
    public class CacheDurations
    {
        /// <summary>
        /// A caller picks a constant when it stores. The stores shown never look a constant up by
        /// name, so a constant that no caller passes affects no entry.
        /// </summary>
        public const CacheDurationInMn AuthRegistrationKey = CacheDurationInMn.Hour;
        public const CacheDurationInMn AuthCodeRequest = CacheDurationInMn.Hour;
        public const CacheDurationInMn AuthOpenEltariaInfos = CacheDurationInMn.Day;
        public const CacheDurationInMn AuthOriginalSsoEmail = CacheDurationInMn.Five;

        public const CacheDurationInMn Badges = CacheDurationInMn.Hour;
        public const CacheDurationInMn BadgeDetail = CacheDurationInMn.MidDay;
        public const CacheDurationInMn Categories = CacheDurationInMn.MidDay;
        public const CacheDurationInMn Challenges = CacheDurationInMn.Hour;
        public const CacheDurationInMn ChallengeDetail = CacheDurationInMn.One;

        public const CacheDurationInMn ChannelsList = CacheDurationInMn.MidDay;
        public const CacheDurationInMn ChatReactions = CacheDurationInMn.One;
        public const CacheDurationInMn Company = CacheDurationInMn.Day;

        public const CacheDurationInMn WhatsUp = CacheDurationInMn.Hour;
        /// <summary>
        /// Entries stored with Five miss on any read after that many minutes and must be fetched
        /// again. In the memory cache, a read that lands on such an expired entry also purges every
        /// other expired entry.
        /// </summary>
        public const CacheDurationInMn CompetitionsForecasters = CacheDurationInMn.Five;
        public const CacheDurationInMn CompetitionsDetail = CacheDurationInMn.Five;
        public const CacheDurationInMn CompetitionsLeaderboard = CacheDurationInMn.Five;
        public const CacheDurationInMn CompetitionsMatches = CacheDurationInMn.Day;
        public const CacheDurationInMn CountriesList = CacheDurationInMn.Week;

        public const CacheDurationInMn Forest = CacheDurationInMn.MidDay;

        public const CacheDurationInMn Moderation = CacheDurationInMn.MidDay;

        public const CacheDurationInMn Invitations = CacheDurationInMn.MidDay;
        public const CacheDurationInMn Leaderboard = CacheDurationInMn.Hour;
        public const CacheDurationInMn Likers = CacheDurationInMn.One;
        public const CacheDurationInMn Members = CacheDurationInMn.MidDay;

        public const CacheDurationInMn MobileInformations = CacheDurationInMn.Hour;

        public const CacheDurationInMn NewsFeed = CacheDurationInMn.Five;
        public const CacheDurationInMn NotificationsList = CacheDurationInMn.Five;
        public const CacheDurationInMn Notification = CacheDurationInMn.Hour;
        public const CacheDurationInMn Alerts = CacheDurationInMn.Five;

        public const CacheDurationInMn BonuslyPoints = CacheDurationInMn.One;
        public const CacheDurationInMn BonuslyConfig = CacheDurationInMn.One;

        public const CacheDurationInMn PostsList = CacheDurationInMn.MidDay;
        public const CacheDurationInMn Post = CacheDurationInMn.Day;
        public const CacheDurationInMn InternalPost = CacheDurationInMn.Day;
        public const CacheDurationInMn TranslatedPost = CacheDurationInMn.Day;
        /// <summary>
        /// InternalPostComments and UserContext use None. If that member's int value is 0,
        /// EltariaMemoryCache sets DateTime.MaxValue as the expiry. The entry then never ages out,
        /// and only a clear, a replacement or LRU eviction removes it.
        /// </summary>
        public const CacheDurationInMn InternalPostComments = CacheDurationInMn.None;
        public const CacheDurationInMn PostExtract = CacheDurationInMn.Week;
        public const CacheDurationInMn PostOg = CacheDurationInMn.Week;
        public const CacheDurationInMn MandatoryPosts = CacheDurationInMn.QuartH;

        public const CacheDurationInMn SearchMentionMemory = CacheDurationInMn.Hour;

        public const CacheDurationInMn PostDetail = CacheDurationInMn.QuartH;

        public const CacheDurationInMn ShareDetails = CacheDurationInMn.DemiH;

        public const CacheDurationInMn ShareTeamsRecentChat = CacheDurationInMn.One;

        public const CacheDurationInMn ToastPreference = CacheDurationInMn.Week;

        public const CacheDurationInMn UserContext = CacheDurationInMn.None;
        public const CacheDurationInMn UserProfile = CacheDurationInMn.MidDay;
        public const CacheDurationInMn UserDetail = CacheDurationInMn.QuartH;
        public const CacheDurationInMn UserNetworkConnections = CacheDurationInMn.MidDay;
        public const CacheDurationInMn UserSocialActivity = CacheDurationInMn.MidDay;
        public const CacheDurationInMn UserCountryCode = CacheDurationInMn.MidDay;
        public const CacheDurationInMn UserContentLanguages = CacheDurationInMn.Day;

        public const CacheDurationInMn UgcSettings = CacheDurationInMn.QuartD;
        public const CacheDurationInMn LocalUgcContext = CacheDurationInMn.QuartD;
        public const CacheDurationInMn CreationContext = CacheDurationInMn.Five;

        public const CacheDurationInMn YammerGroups = CacheDurationInMn.MidDay;

        public const CacheDurationInMn MyProfileImage = CacheDurationInMn.QuartH;
        /// <summary>
        /// When CacheService copies an L2 hit into L1, the L1 lifetime comes from its Hour
        /// callback, not from these constants. Image entries stored with QuartH or MidDay can
        /// therefore stay in L1 for a different span than they were stored with.
        /// </summary>
        public const CacheDurationInMn UserProfileImage = CacheDurationInMn.Hour;
        public const CacheDurationInMn ChatRoomImage = CacheDurationInMn.MidDay;
        public const CacheDurationInMn UserQuietHoursConfiguration = CacheDurationInMn.Day;
        public const CacheDurationInMn ChatRoomDetail = CacheDurationInMn.Hour;
        /// <summary>
        /// Month sets a long expiry, but the memory cache can still drop the entry sooner through
        /// LRU eviction once it holds more objects than its limit.
        /// </summary>
        public const CacheDurationInMn ChatRoomMessages = CacheDurationInMn.Month;
        public const CacheDurationInMn MyApps = CacheDurationInMn.Hour;
        public const CacheDurationInMn Kudos = CacheDurationInMn.Hour;

        public const CacheDurationInMn UserGroups = CacheDurationInMn.Day;

        public const CacheDurationInMn Calendar = CacheDurationInMn.QuartH;

        public const CacheDurationInMn ExternalComment = CacheDurationInMn.Five;
    }
}
