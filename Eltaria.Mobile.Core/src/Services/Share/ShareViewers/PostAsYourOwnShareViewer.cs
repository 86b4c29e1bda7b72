/*
 * Routes a share under the post-as-your-own condition either to the network-specific viewer passed
 * in or to a post-as-your-own chooser screen. A multiple-media option short-circuits everything
 * through CheckShareMultipleMedias. Otherwise the popin display parameters decide. When the
 * post-as-your-own choice is displayed and the preview is not hidden, the user goes to a chooser
 * screen, with a separate one for twitter. In every other case the viewer's HandleCompanyPages
 * receives a serialized preview built from URL data, from tile data, or left as an empty string.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Eltaria.DataObject.Post;
using Eltaria.DataObject.Post.Share;
using Eltaria.DataObject.Post.Share.ShareOption;
using Eltaria.DataObject.SocialNetwork;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Core.Extensions;
using Eltaria.Mobile.Core.Services.Navigation;
using Eltaria.Mobile.Core.Services.Share.ShareViews;
using Eltaria.Mobile.Core.ViewModels.Share.GeneralCase;
using Eltaria.Mobile.Core.ViewModels.Share.Twitter;

namespace Eltaria.Mobile.Core.Services.Share.ShareViewers
{
    internal class PostAsYourOwnShareViewer : ShareViewer
    {
        /// <summary>
        /// The preview passed on depends on the branch. It is URL data when the choice is displayed
        /// with the preview hidden, nothing when only the preview is hidden, and tile data
        /// otherwise.
        /// </summary>
        public override async Task HandleShare(NetworkShareViewer networkShareViewer, EltariaPostSdo post, SocialNetworkNameSdo targetNetwork,
            MobileShareDetailSdo shareDetails, string serializedPost,
            string? serializedShareDetails, Type? viewModelFromType, Guid? channelId)
        {
            // A true result means the share was already handed to the network viewer, so nothing
            // else may run.
            if (await CheckShareMultipleMedias(networkShareViewer, post, targetNetwork, shareDetails, serializedPost,
                    serializedShareDetails, viewModelFromType, channelId))
            {
                return;
            }
            
            string serializedPostMediaPreview = string.Empty;
            // A null shareDetails counts as false here and in the next check, so it falls through
            // to the final HandleCompanyPages call with an empty preview.
            if (shareDetails?.SharePopinDisplayParam.PayoDisplayOn ?? false)
            {
                if (shareDetails.SharePopinDisplayParam.HidePrev)
                {
                    if (!shareDetails.UrlData.IsEmpty)
                    {
                        serializedPostMediaPreview =
                            JsonConvert.SerializeObject(shareDetails.GetPostSharePreviewFromUrl());
                    }
                    await networkShareViewer.HandleCompanyPages(post, targetNetwork, shareDetails, serializedPost,
                        serializedShareDetails,
                        serializedPostMediaPreview,
                        viewModelFromType, channelId);
                }
                else
                {
                     // No network viewer call is made on this path; the flow ends at the chooser
                     // screen.
                     await ShowPayoChooser(targetNetwork, serializedPost, viewModelFromType, channelId, serializedShareDetails);
                }

                return;
            }

            // The preview is hidden and the choice is not displayed, so the preview stays empty
            // even if URL or tile data exist.
            if (shareDetails?.SharePopinDisplayParam.HidePrev ?? false)
            {
                await networkShareViewer.HandleCompanyPages(post, targetNetwork, shareDetails, serializedPost,
                    serializedShareDetails,
                    serializedPostMediaPreview,
                    viewModelFromType, channelId);
                return;
            }

            // Only this fall-through path builds the preview from tile data.
            if (shareDetails is not null && !shareDetails.TileData.IsEmpty)
            {
                serializedPostMediaPreview =
                    JsonConvert.SerializeObject(shareDetails.GetPostSharePreviewFromTile());
            }

            await networkShareViewer.HandleCompanyPages(post, targetNetwork, shareDetails, serializedPost,
                serializedShareDetails,
                serializedPostMediaPreview,
                viewModelFromType, channelId);
            return;
        }

        /// <summary>
        /// Finds the option by its ShareOptionType value, then also requires it to be a
        /// ShareMultipleMediasShareOptionSdo instance. Otherwise it returns false and HandleShare
        /// carries on.
        /// </summary>
        private async Task<bool> CheckShareMultipleMedias(NetworkShareViewer networkShareViewer, EltariaPostSdo post, SocialNetworkNameSdo targetNetwork,
            MobileShareDetailSdo shareDetails, string serializedPost,
            string? serializedShareDetails, Type? viewModelFromType, Guid? channelId)
        {
            var availableShareOption = shareDetails?.AvailableOptions?.FirstOrDefault(o =>
                o.ShareOptionType is ShareOptionTypeSdo.ShareMultipleMedias);
            if (availableShareOption is ShareMultipleMediasShareOptionSdo)
            {
                string serializedPostMediaPreview = string.Empty;
                
                // URL data takes precedence over tile data; when both are empty the preview stays
                // an empty string.
                if (!shareDetails.UrlData.IsEmpty)
                {
                    serializedPostMediaPreview =
                        JsonConvert.SerializeObject(shareDetails.GetPostSharePreviewFromUrl());
                }
                else if (shareDetails is not null && !shareDetails.TileData.IsEmpty)
                {
                    serializedPostMediaPreview =
                        JsonConvert.SerializeObject(shareDetails.GetPostSharePreviewFromTile());
                }

                await networkShareViewer.HandleCompanyPages(post, targetNetwork, shareDetails, serializedPost,
                    serializedShareDetails,
                    serializedPostMediaPreview,
                    viewModelFromType, channelId);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Twitter gets its own chooser view model; every other network uses the general one, with
        /// the same navigation arguments.
        /// </summary>
        private async Task ShowPayoChooser(SocialNetworkNameSdo targetNetwork, string? serializedPost, Type? viewModelFromType,
            Guid? channelId, string? serializedShareDetails)
        {
            if (targetNetwork == SocialNetworkNameSdo.twitter)
            {
                await NavigationService.Instance.Navigate<ShareTwitterChoosePayoViewModel, ShareTwitterChoosePayoViewModel.Navigation>(
                    new ShareTwitterChoosePayoViewModel.Navigation(serializedPost, serializedShareDetails,
                        targetNetwork, true,
                        viewModelFromType,
                        channelId));
             }
            else
            {
                await NavigationService.Instance.Navigate<ShareChoosePayoViewModel, ShareChoosePayoViewModel.Navigation>(
                    new ShareChoosePayoViewModel.Navigation(serializedPost, serializedShareDetails,
                        targetNetwork, true,
                        viewModelFromType,
                        channelId));
            }
        }
    }
}
