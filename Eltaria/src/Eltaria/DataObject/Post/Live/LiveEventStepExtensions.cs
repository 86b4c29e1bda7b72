/*
 * Extension methods on a live event step that group steps into phases and pick a translation key
 * and the display choices.
 */
using System;
using Eltaria.DataObject.Post;

namespace Eltaria.DataObject.Post.Live
{
    public static class LiveEventStepExtensions
    {
        public static bool IsLiveComing(this LiveEventStep step)
        {
            return step == LiveEventStep.Published || step == LiveEventStep.PreLive;
        }

        public static bool IsLiveEnded(this LiveEventStep step)
        {
            return step == LiveEventStep.Replay || step == LiveEventStep.Ended;
        }

        public static bool IsLiveOnAir(this LiveEventStep step)
        {
            return step == LiveEventStep.Live;
        }

        /// <summary>
        /// Builds the key from the enum name in upper case, so PreLive gives "LIVE_STATE_PRELIVE".
        /// Renaming an enum member changes its key.
        /// </summary>
        public static string GetTradKey(this LiveEventStep step)
        {
            return $"LIVE_STATE_{step.ToString().ToUpperInvariant()}";
        }

        /// <summary>
        /// Gives the same table as HasPlayer: true for PreLive, Live and Replay, and false for
        /// Published and Ended. Any other value throws, so new steps must be added to both
        /// switches.
        /// </summary>
        public static bool UseFullPanel(this LiveEventStep step)
        {
            return step switch
            {
                LiveEventStep.Published => false,
                LiveEventStep.PreLive => true,
                LiveEventStep.Live => true,
                LiveEventStep.Replay => true,
                LiveEventStep.Ended => false,
                _ => throw new ArgumentOutOfRangeException()
            };
        }

        public static bool HasPlayer(this LiveEventStep step)
        {
            return step switch
            {
                LiveEventStep.Published => false,
                LiveEventStep.PreLive => true,
                LiveEventStep.Live => true,
                LiveEventStep.Replay => true,
                LiveEventStep.Ended => false,
                _ => throw new ArgumentOutOfRangeException(nameof(step), step, null)
            };
        }
    }
}
