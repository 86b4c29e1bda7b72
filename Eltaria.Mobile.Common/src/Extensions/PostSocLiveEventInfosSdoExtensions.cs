/*
 * Picks the localized title of a live event post from its step, appending the begin date except on
 * tiles.
 */
using Eltaria.DataObject.Post.Live;
using Eltaria.Mobile.EmbeddedResources;

namespace Eltaria.Mobile.Common.Extensions
{
    public static class PostSocLiveEventInfosSdoExtensions
    {
        public static string GetTitle(this PostSocLiveEventInfosSdo liveInfos, bool isTile = false)
        {
            if (liveInfos == null)
            {
                return string.Empty;
            }
            // The suffix starts with a space so it can be appended directly to the live label. It
            // stays empty on tiles, and it is computed even for steps that don't use it.
            var begin = isTile ? "" : $" {liveInfos.LiveBeginDate.ToLiveDisplay()}";
            switch (liveInfos.LiveEventStep)
            {
                case LiveEventStep.Live:
                    return LiveStrings.TxtLiveInProgressLabel;
                case LiveEventStep.PreLive:
                case LiveEventStep.Ready:
                    return LiveStrings.TxtLive + begin;

                case LiveEventStep.Replay:
                    return LiveStrings.TxtLiveReplayLabel;
                default:
                    return string.Empty;
            }
        }
    }
}
