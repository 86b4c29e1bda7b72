/*
 * Checks user text with the moderation service before it is published. When the service flags the
 * text as offensive, a moderation alert screen is opened and the caller gets false, meaning it
 * should stop. Otherwise the caller gets true.
 */
using MvvmCross;
using MvvmCross.Navigation;
using Eltaria.DataObject.Moderation;
using Eltaria.DataObject.Post;
using Eltaria.Mobile.Core.Services.Moderation;
using Eltaria.Mobile.Core.Services.Navigation;
using Eltaria.Mobile.Core.ViewModels.Moderation;
using Eltaria.Mobile.EmbeddedResources;
using System.Threading.Tasks;

namespace Eltaria.Mobile.Core.Helpers
{

    /// <summary>
    /// Each method awaits the alert navigation before returning false. The string arguments passed
    /// to the alert differ by check: they label which fields were examined and which category
    /// applies.
    /// </summary>
    public class ModerationHelper
    {
        public static async Task<bool> CheckModerationContent(string content)
        {
            var result = await ModerationService.Instance.IsUgcOffensive(content);
            // A null result from the service counts as not offensive, so the content is let
            // through.
            if (result?.IsOffensive == true)
            {
                // Only a content field is flagged here, under the UGC category, with the title and
                // share labels left empty.
                await ((IMvxNavigationService)NavigationService.Instance).Navigate<ModerationAlertViewModel, ModerationAlertViewModel.Navigation>(new ModerationAlertViewModel.Navigation(result.Results, ModerationConfigCategorySdo.UGC, "", "Content", ""));
                return false;
            }
            return true;
        }

        public static async Task<bool> CheckModerationTitleAndContent(string title, string content)
        {
            var result = await ModerationService.Instance.IsUgcOffensive(title, content);
            if (result?.IsOffensive == true)
            {
                await ((IMvxNavigationService)NavigationService.Instance).Navigate<ModerationAlertViewModel, ModerationAlertViewModel.Navigation>(new ModerationAlertViewModel.Navigation(result.Results, ModerationConfigCategorySdo.UGC, "Title", "Content", ""));
                return false;
            }
            return true;
        }

        public static async Task<bool> CheckModerationPost(EltariaPostSdo post)
        {
            // The whole post is sent to the service. The alert reuses the same title and content
            // labels as the title-and-content check.
            var result = await ModerationService.Instance.IsUgcOffensive(post);
            if (result?.IsOffensive == true)
            {
                await ((IMvxNavigationService)NavigationService.Instance).Navigate<ModerationAlertViewModel, ModerationAlertViewModel.Navigation>(new ModerationAlertViewModel.Navigation(result.Results, ModerationConfigCategorySdo.UGC, "Title", "Content", ""));
                return false;
            }
            return true;
        }

        public static async Task<bool> CheckModerationShareComment(string comment)
        {
            // Share comments use a separate service call and the Share category rather than UGC.
            var result = await ModerationService.Instance.IsShareCommentOffensive(comment);
            if (result?.IsOffensive == true)
            {
                await ((IMvxNavigationService)NavigationService.Instance).Navigate<ModerationAlertViewModel, ModerationAlertViewModel.Navigation>(new ModerationAlertViewModel.Navigation(result.Results, ModerationConfigCategorySdo.Share, "", "", "Share"));
                return false;
            }
            return true;
        }

        /// <summary>
        /// No service is called. The caller passes a response it already received and the bad terms
        /// it reported, and the alert is shown only when both are present.
        /// </summary>
        public static async Task<bool> CheckModerationComment(object response, string badTerms)
        {
            if (response != null && !string.IsNullOrEmpty(badTerms))
            {
                // The raw badTerms string is passed to the alert in place of a service result
                // list, under the Comments category.
                await ((IMvxNavigationService)NavigationService.Instance).Navigate<ModerationAlertViewModel, ModerationAlertViewModel.Navigation>(new ModerationAlertViewModel.Navigation(badTerms, ModerationConfigCategorySdo.Comments, "Title", "Content", ""));
                return false;
            }

            return true;

        }
    }
}
