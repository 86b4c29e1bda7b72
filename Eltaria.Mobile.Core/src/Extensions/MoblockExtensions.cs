/*
 * Refreshes the podcast play state of post moblocks against the global player's current item,
 * walking nested post lists recursively. Posts with no current item are reset to awaiting play;
 * otherwise each post compares the player's state and post id with its own.
 */
using Eltaria.Mobile.Core.CrossPlugins;
using Eltaria.Mobile.Core.ViewModels.Audio;
using Eltaria.Mobile.Core.ViewModels.Home.MoblockViewModels;
using System.Collections.Generic;
using System.Linq;
using Eltaria.Mobile.Common.Extensions;

namespace Eltaria.Mobile.Core.Extensions
{
    public static class MoblockExtensions
    {
        public static void UpdatePodcastsInPosts(this IEnumerable<MoblockViewModel> moblockViewModels)
        {
            // The current item is fetched once per call, so each nested recursion level fetches it
            // again.
            var currentPodCast = XService.Instance.GlobalPlayerClient.GetCurrentGlobalPlayerLightItem();
            // A null sequence yields null here, and the method then does nothing; non-post
            // moblocks are filtered out before the loop.
            var postMoblocksViewModels = moblockViewModels?.Where(m => m is PostMoblockViewModel).Cast<PostMoblockViewModel>().ToList();
            if (postMoblocksViewModels is not null)
            {
                foreach (var postMoblockViewModel in postMoblocksViewModels)
                {
                    // With nothing playing, every post is reset to the awaiting-play state and its
                    // button text is set to the play label.
                    if (currentPodCast is null)
                    {
                        postMoblockViewModel.AudioState = PodcastStateEnum.AwaitingPlay;
                        postMoblockViewModel.AudioStateBtnText = EmbeddedResources.PostStrings.TxtPlayPodcastBtnLabel;
                    }
                    else
                    {
                        postMoblockViewModel.CheckIfIsCurrentlyPlayingPodCast(currentPodCast.State, currentPodCast.PostId);
                    }

                    // Nested Posts are processed by the same method, so the reset or check applies
                    // at every depth.
                    if (postMoblockViewModel.Posts.Safe().Any())
                    {
                        UpdatePodcastsInPosts(postMoblockViewModel.Posts);
                    }
                }
            }
        }
    }
}
