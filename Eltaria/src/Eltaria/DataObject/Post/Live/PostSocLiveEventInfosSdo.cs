/*
 * Describes one live event: its dates, URL, provider, replay and chat options, and audience
 * counts. Most of its properties are computed on each read from LiveState, the dates and the
 * current clock. LiveEventStep is worked out from LiveState. The panel, coming, timer and header
 * values are built on top of it, so they change as time passes with no write to the object.
 * LiveState and LiveEventStep are written by Json.NET as enum names, not numbers. Clone copies the
 * stored settings but leaves the audience counters at their defaults.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Eltaria.DataObject.Post.Live
{
    /// <summary>
    /// Info du direct
    /// </summary>
    public class PostSocLiveEventInfosSdo
    {
        public Guid PotId { get; set; }

        public DateTime PreLiveBeginDate { get; set; }

        public DateTime LiveBeginDate { get; set; }

        public DateTime LiveEndDate { get; set; }

        public string LiveUrl { get; set; }

        public bool HasReplay { get; set; }

        public bool DisableChat { get; set; }

        public string ProviderName { get; set; }

        public object LiveStreamInfos { get; set; }

        public bool LiveIsManagedByEltaria { get; set; }

        public bool CanGoToPreviousStates { get; set; }

        public int ConnectedUserCount { get; set; }

        public int MaximumNbUsers { get; set; }

        public bool LiveHasPreview => GetLiveHasPreview();

        /// <summary>
        /// Uses the same test as LiveHasPreview, so a provider that has a preview also refreshes
        /// its player when the live starts.
        /// </summary>
        public bool ShouldRefreshPlayerOnLiveStart => GetLiveHasPreview();

        public bool GetLiveHasPreview()
        {
            // The match is exact and case-sensitive: "azurevideo" gives false.
            return ProviderName == "AzureVideo";
        }

        public bool IsExternalPlayer => LiveIsExternalPlayer();

        public bool LiveIsExternalPlayer()
        {
            // A null, empty or whitespace URL counts as not external. The Contains check below is
            // then case-sensitive.
            if (string.IsNullOrWhiteSpace(LiveUrl))
                return false;

            return LiveUrl.Contains("teams.microsoft.com");
        }

        [JsonConverter(typeof(StringEnumConverter))]
        public LiveStateSdo LiveState { get; set; }

        [JsonConverter(typeof(StringEnumConverter))]
        public LiveEventStep LiveEventStep => GetLiveEventStep();

        public bool UseFullPanel => this.LiveEventStep.UseFullPanel();

        public bool IsLiveComing => this.LiveEventStep.IsLiveComing();

        public string HeaderMessageTradKey => GetHeaderMessageTradKey();

        /// <summary>
        /// Counts when the live is still coming and starts less than one day from now. For example,
        /// a start 23 hours ahead gives true, and 25 hours ahead gives false. A start time already
        /// past gives a negative span, which also passes.
        /// </summary>
        public bool IsComingAndTimer => IsLiveComing && LiveBeginDate - DateTime.UtcNow < TimeSpan.FromDays(1);

        /// <summary>
        /// Compares the calendar date of LiveBeginDate with tomorrow's date taken from
        /// DateTime.Today, which is the local date.
        /// </summary>
        public bool IsComingAndTomorrow => IsLiveComing && LiveBeginDate.Date == DateTime.Today.AddDays(1).Date;

        public string OriginalLiveUrl { get; set; }

        public int? NbTargetedUsers { get; set; }

        public DateTime? NbTargetedUsersCalcAt { get; set; }

        /// <summary>
        /// For Coming, the result depends on the clock: Published before PreLiveBeginDate (UTC),
        /// PreLive from then on. For Ended, HasReplay chooses between Replay and Ended. Any other
        /// state throws.
        /// </summary>
        public LiveEventStep GetLiveEventStep()
        {
            return LiveState switch
            {
                LiveStateSdo.Coming => (DateTime.UtcNow < PreLiveBeginDate) ? LiveEventStep.Published : LiveEventStep.PreLive,
                LiveStateSdo.Live => LiveEventStep.Live,
                LiveStateSdo.Preview => LiveEventStep.PreLive,
                LiveStateSdo.Ended => HasReplay ? LiveEventStep.Replay : LiveEventStep.Ended,
                LiveStateSdo.EndedWithoutLive => LiveEventStep.Ended,
                _ => throw new ArgumentOutOfRangeException()
            };
        }

        /// <summary>
        /// Differs from GetTileMessageTradKey only for Live, where the header uses
        /// "EVENT_LIVE_PLAY_HEADER" and the tile uses "EVENT_LIVE_PLAY".
        /// </summary>
        public string GetHeaderMessageTradKey()
        {
            return GetLiveEventStep() switch
            {
                LiveEventStep.Published => "EVENT_LIVE_COMING",
                LiveEventStep.PreLive => "EVENT_LIVE_COMING",
                LiveEventStep.Live => "EVENT_LIVE_PLAY_HEADER",
                LiveEventStep.Replay => "EVENT_LIVE_REPLAY",
                LiveEventStep.Ended => "EVENT_LIVE_ENDED",
                _ => throw new ArgumentOutOfRangeException()
            };
        }

        public string GetTileMessageTradKey()
        {
            return GetLiveEventStep() switch
            {
                LiveEventStep.Published => "EVENT_LIVE_COMING",
                LiveEventStep.PreLive => "EVENT_LIVE_COMING",
                LiveEventStep.Live => "EVENT_LIVE_PLAY",
                LiveEventStep.Replay => "EVENT_LIVE_REPLAY",
                LiveEventStep.Ended => "EVENT_LIVE_ENDED",
                _ => throw new ArgumentOutOfRangeException()
            };
        }

        /// <summary>
        /// ConnectedUserCount, MaximumNbUsers, NbTargetedUsers and NbTargetedUsersCalcAt are not
        /// copied and keep their defaults. LiveStreamInfos keeps the same object reference.
        /// </summary>
        public PostSocLiveEventInfosSdo Clone()
        {
            return new PostSocLiveEventInfosSdo
            {
                PotId = PotId,
                LiveUrl = LiveUrl,
                OriginalLiveUrl = OriginalLiveUrl,
                PreLiveBeginDate = PreLiveBeginDate,
                LiveBeginDate = LiveBeginDate,
                LiveEndDate = LiveEndDate,
                HasReplay = HasReplay,
                DisableChat = DisableChat,
                LiveState = LiveState,
                ProviderName = ProviderName,
                LiveStreamInfos = LiveStreamInfos,
                LiveIsManagedByEltaria = LiveIsManagedByEltaria,
                CanGoToPreviousStates = CanGoToPreviousStates
            };
        }
    }
}
