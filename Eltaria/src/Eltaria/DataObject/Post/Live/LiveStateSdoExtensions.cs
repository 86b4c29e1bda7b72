/*
 * Extension methods on the stored live state: mapping to an edit request step, a translation key,
 * a change check, and the displayed event step.
 */
using System;
using Eltaria.DataObject.Post;
using Eltaria.DataObject.WebAPI.ApiRequests.Media.LiveVideo;

namespace Eltaria.DataObject.Post.Live
{
    public static class LiveStateSdoExtensions
    {
        /// <summary>
        /// Only Live, Preview and Ended have an edit step. Coming, EndedWithoutLive and any other
        /// value give null.
        /// </summary>
        public static LiveVideoEditRequestStepSdo? ToEditLiveStep(this LiveStateSdo state)
        {
            switch (state)
            {
                case LiveStateSdo.Live:
                    return LiveVideoEditRequestStepSdo.StartLive;
                case LiveStateSdo.Preview:
                    return LiveVideoEditRequestStepSdo.StartPreLive;
                case LiveStateSdo.Ended:
                    return LiveVideoEditRequestStepSdo.EndLiveStream;
                default:
                    return null;
            }
        }

        /// <summary>
        /// Uses the same "LIVE_STATE_" prefix as LiveEventStep.GetTradKey. So LiveStateSdo.Ended
        /// and LiveEventStep.Ended produce the same key, "LIVE_STATE_ENDED".
        /// </summary>
        public static string GetTradKey(this LiveStateSdo state)
        {
            return $"LIVE_STATE_{state.ToString().ToUpperInvariant()}";
        }

        /// <summary>
        /// Returns true for any pair; neither argument is read.
        /// </summary>
        public static bool IsChangePossibleFor(this LiveStateSdo currentState, LiveStateSdo newState)
        {
            return true;
        }

        /// <summary>
        /// The same mapping as PostSocLiveEventInfosSdo.GetLiveEventStep, with the dates passed in.
        /// For Coming, preLiveDate is compared with DateTime.UtcNow, so it must be in UTC. If the
        /// pre-live starts at 14:00 UTC, the step is Published at 13:59 and PreLive from 14:00.
        /// </summary>
        public static LiveEventStep ToLiveEventStep(this LiveStateSdo currentState, DateTime preLiveDate, bool hasReplay)
        {
            return currentState switch
            {
                LiveStateSdo.Coming => (DateTime.UtcNow < preLiveDate) ? LiveEventStep.Published : LiveEventStep.PreLive,
                LiveStateSdo.Live => LiveEventStep.Live,
                LiveStateSdo.Preview => LiveEventStep.PreLive,
                LiveStateSdo.Ended => hasReplay ? LiveEventStep.Replay : LiveEventStep.Ended,
                LiveStateSdo.EndedWithoutLive => LiveEventStep.Ended,
                _ => throw new ArgumentOutOfRangeException(nameof(currentState), currentState, null)
            };
        }
    }
}
