/*
 * Decides how a post is shared to this network: either the link goes straight to
 * FacebookService.ShareLink, or the user is sent to CustomizeShareViewModel. The choice rests on
 * company parameters and on the current user profile. The parameters are the 2018 share mode, the
 * company-page permission and company-page sharing. The profile matters through whether it holds a
 * company page keyed by the target network. PostAsYourOwnShareViewer calls HandleCompanyPages;
 * when company-page sharing is enabled it defers to GoToViewModel for the full decision, otherwise
 * the share mode alone picks one of the same two outcomes. Both methods stop silently, without
 * navigating, when share details are null.
 */
using System;
using System.Threading.Tasks;
using Eltaria.DataObject.Post;
using Eltaria.DataObject.Post.Share;
using Eltaria.DataObject.SocialNetwork;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Core.Services.Navigation;
using Eltaria.Mobile.Core.Services.Share.ShareViews;
using Eltaria.Mobile.Core.Services.SocialNetworks;
using Eltaria.Mobile.Core.ViewModels.Main.Connections.Pages;
using Eltaria.Mobile.Core.ViewModels.Share.GeneralCase;

namespace Eltaria.Mobile.Core.Services.Share.ShareViewers
{
    internal class FacebookShareViewer : NetworkShareViewer
    {
        /// <summary>
        /// The order of checks decides the outcome: first 2018 mode without permission, then an
        /// existing company page, then the share mode alone. Example: 2018 mode on, permission
        /// granted and no company page for the network, so the first two checks fail and the last
        /// branch calls ShareLink.
        /// </summary>
        public override async Task GoToViewModel(EltariaPostSdo post, SocialNetworkNameSdo targetNetwork,
            MobileShareDetailSdo shareDetails,
            string? serializedPost, string? serializedShareDetails, string? serializedPostSharePreview,
            Type? viewModelFromType,
            Guid? channelId)
        {
            if (shareDetails is null)
            {
                return;
            }

            // A scheduled share's own post-as-your-own setting wins; the popin's PayoOn is used
            // only when that expression yields null, for example when SchedulingInfos is null.
            bool payoValue = shareDetails.SchedulingInfos?.IsPostAsYourOwn ?? shareDetails.SharePopinDisplayParam.PayoOn;
            bool shouldPostToSelectPage = EltariaApp.Instance.CurrentCompanyParameters.IsFacebookShareMode2018 && !EltariaApp.Instance.CurrentCompanyParameters.IsFacebookCompanyPagePermissionGranted;
            // In 2018 mode without company-page permission the link is shared directly, skipping
            // both the company-page lookup and the customize screen.
            if (shouldPostToSelectPage)
            {
                await FacebookService.Instance.ShareLink(channelId: channelId, postId: post.Id, isPostAsYourOwn: payoValue, viewModelFromType);
                return;
            }

            // Company pages are keyed by the lowercase name of the target network enum value; only
            // whether the key exists is used, not the page found.
            bool hasCompanyPages = EltariaApp.Instance.CurrentUserProfile.CompanyPages.TryGetValue((targetNetwork.ToString()).ToLowerInvariant(),out var fbCompanyPage);
            if (hasCompanyPages)
            {
                await NavigationService.Instance.Navigate<CustomizeShareViewModel, CustomizeShareViewModel.Navigation>(
                       new CustomizeShareViewModel.Navigation(serializedPost, serializedShareDetails, serializedPostSharePreview,
                           targetNetwork, payoValue, true,
                           viewModelFromType,
                           channelId));
                return;
            }
            // Reached only when no company page matched. In 2018 mode that means permission is
            // granted, yet the link still goes through ShareLink rather than the customize screen.
            if (!EltariaApp.Instance.CurrentCompanyParameters.IsFacebookShareMode2018)
            {
                await NavigationService.Instance.Navigate<CustomizeShareViewModel, CustomizeShareViewModel.Navigation>(
                    new CustomizeShareViewModel.Navigation(serializedPost, serializedShareDetails, serializedPostSharePreview,
                        targetNetwork, payoValue, true,
                        viewModelFromType,
                        channelId));
            }
            else
            {
                await FacebookService.Instance.ShareLink(channelId: channelId, postId: post.Id, isPostAsYourOwn: payoValue, viewModelFromType);
            }

        }

        public override async Task HandleCompanyPages(EltariaPostSdo post,
            SocialNetworkNameSdo targetNetwork,
            MobileShareDetailSdo shareDetails,
            string? serializedPost, string? serializedShareDetails, string? serializedPostSharePreview,
            Type? viewModelFromType, Guid? channelId)
        {
            if (shareDetails is null)
            {
                return;
            }
            bool payoValue = shareDetails?.SchedulingInfos?.IsPostAsYourOwn ?? shareDetails.SharePopinDisplayParam.PayoOn;

            // With company-page sharing enabled, the whole GoToViewModel decision applies,
            // including the company-page lookup.
            if (EltariaApp.Instance.CurrentCompanyParameters.IsCompanyPageShareEnabled)
            {
                await GoToViewModel(post, 
                    targetNetwork, 
                    shareDetails, 
                    serializedPost, 
                    serializedShareDetails, 
                    serializedPostSharePreview, 
                    viewModelFromType, 
                    channelId);
            }
            else
            {
                // Without company-page sharing, the share mode alone chooses: 2018 mode shares the
                // link directly, otherwise the customize screen opens.
                if (EltariaApp.Instance.CurrentCompanyParameters.IsFacebookShareMode2018)
                {
                    await FacebookService.Instance.ShareLink(channelId: channelId, postId: post.Id,
                        isPostAsYourOwn: payoValue, viewModelFromType);
                }
                else
                {
                    await NavigationService.Instance.Navigate<CustomizeShareViewModel, CustomizeShareViewModel.Navigation>(
                        new CustomizeShareViewModel.Navigation(serializedPost, serializedShareDetails, serializedPostSharePreview,
                            targetNetwork, payoValue, true,
                            viewModelFromType,
                            channelId));
                }
            }
        }
    }
}
