/*
 * Handles the general share case by opening CustomizeShareViewModel. When the share details offer
 * a multiple-media option and the share is not scheduled, the user first picks medias. The media
 * limits come from the selected display mode or from the option itself, and the picking runs
 * through the base CheckAvailableMedias. HandleCompanyPages simply forwards to GoToViewModel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Eltaria.DataObject.Post;
using Eltaria.DataObject.Post.Share;
using Eltaria.DataObject.Post.Share.ShareOption;
using Eltaria.DataObject.SocialNetwork;
using Eltaria.Mobile.Core.Services.Navigation;
using Eltaria.Mobile.Core.Services.Share.ShareViews;
using Eltaria.Mobile.Core.ViewModels.Share.GeneralCase;
using Eltaria.Mobile.Core.ViewModels.Upload;

namespace Eltaria.Mobile.Core.Services.Share.ShareViewers;

internal class GeneralCaseViewer : NetworkShareViewer
{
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

        bool payoValue = shareDetails.SchedulingInfos?.IsPostAsYourOwn ?? shareDetails.SharePopinDisplayParam.PayoOn;

        
        var availableShareOptions = shareDetails.AvailableOptions;

        List<UploadImageViewModel> selectedMedias = new List<UploadImageViewModel>();
        
        // Matches the exact runtime type, so an option of a type derived from
        // ShareMultipleMediasShareOptionSdo is not picked up.
        var availableShareOption = availableShareOptions?.FirstOrDefault(o => o.GetType() == typeof(ShareMultipleMediasShareOptionSdo));
        // Scheduled shares, or shares without this option, skip media selection and navigate with
        // an empty media list.
        if (availableShareOption is ShareMultipleMediasShareOptionSdo shareMultipleMediaOption && shareDetails.SchedulingInfos is null)
        {
            var availableMedias = shareMultipleMediaOption.ShareableMedias;
            var mediaDisplayMode = shareMultipleMediaOption.MediasDisplayModes.FirstOrDefault(d => d.Selected);
            // With no selected display mode, the whole share ends here without navigating.
            if (mediaDisplayMode is null)
            {
                return;
            }
            // The display mode supplies the limits only when it targets this network. Example: a
            // selected mode for twitter with MaxMedias 4 applies to a twitter share, while a share
            // to any other network uses the option's own MaxMedias and MinMedias.
            var maxMedias = mediaDisplayMode.TargetNetworkName == targetNetwork
                ? mediaDisplayMode.MaxMedias 
                : shareMultipleMediaOption.MaxMedias;
            var minMedias = mediaDisplayMode.TargetNetworkName == targetNetwork
                ? mediaDisplayMode.MinMedias 
                : shareMultipleMediaOption.MinMedias;
            
            var selectedImagesTemp = await CheckAvailableMedias(availableMedias, minMedias, maxMedias);
            // A null or empty selection, as returned when the picker yields nothing, cancels the
            // share.
            if (selectedImagesTemp is null || !selectedImagesTemp.Any())
            {
                return;
            }
            selectedMedias = selectedImagesTemp;

        }

        
        // medias is the empty list created above whenever the multiple-media branch did not run.
        await
            NavigationService.Instance.Navigate<CustomizeShareViewModel, CustomizeShareViewModel.Navigation>(
                new CustomizeShareViewModel.Navigation(serializedPost, serializedShareDetails, serializedPostSharePreview,
                    targetNetwork, payoValue, true,
                    viewModelFromType,
                    channelId,
                    medias: selectedMedias));
    }

    public override async Task HandleCompanyPages(EltariaPostSdo post, SocialNetworkNameSdo targetNetwork,
        MobileShareDetailSdo shareDetails,
        string? serializedPost, string? serializedShareDetails, string? serializedPostSharePreview,
        Type? viewModelFromType,
        Guid? channelId)
    {
        await GoToViewModel(post, targetNetwork, shareDetails, serializedPost, serializedShareDetails, serializedPostSharePreview,
            viewModelFromType, channelId);
    }
}
