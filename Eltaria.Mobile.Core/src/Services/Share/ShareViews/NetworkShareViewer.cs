/*
 * Abstract base for per-network share viewers. HandleShare sends the share to ShareViewerService
 * under the PostAsYourOwn condition and passes the viewer itself along with the share data.
 * Subclasses decide the destination screen through GoToViewModel and HandleCompanyPages.
 * CheckAvailableMedias is the shared media-picking step they run before navigating.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Eltaria.DataObject.Post;
using Eltaria.DataObject.Post.Share;
using Eltaria.DataObject.Post.Share.ShareOption;
using Eltaria.DataObject.SocialNetwork;
using Eltaria.Mobile.Core.Extensions;
using Eltaria.Mobile.Core.Services.Navigation;
using Eltaria.Mobile.Core.Services.Share.ShareViewers;
using Eltaria.Mobile.Core.ViewModels.Share.GeneralCase;
using Eltaria.Mobile.Core.ViewModels.Upload;
using Eltaria.Search.Models;

namespace Eltaria.Mobile.Core.Services.Share.ShareViews
{
    internal abstract class NetworkShareViewer
    {
        public virtual async Task HandleShare(EltariaPostSdo post, SocialNetworkNameSdo targetNetwork,
            MobileShareDetailSdo shareDetails,
            string serializedPost, Type viewModelFromType, Guid? channelId)
        {
            await ShareViewerService.Instance.HandleShare(ShareViewerService.ShareCondition.PostAsYourOwn, post,
                targetNetwork, shareDetails, serializedPost, viewModelFromType, channelId, this);
        }
        public abstract Task GoToViewModel(EltariaPostSdo post, SocialNetworkNameSdo targetNetwork,
            MobileShareDetailSdo shareDetails,
            string? serializedPost, string? serializedShareDetails, string? serializedPostSharePreview,
            Type? viewModelFromType,
            Guid? channelId);
        public abstract Task HandleCompanyPages(EltariaPostSdo post,
            SocialNetworkNameSdo targetNetwork,
            MobileShareDetailSdo shareDetails,
            string? serializedPost, string? serializedShareDetails, string? serializedPostSharePreview,
            Type? viewModelFromType,
            Guid? channelId);
        
        /// <summary>
        /// Returns the medias to share, or null when the picker gives none and at least one is
        /// required. Example: three medias with min 1 and max 2 open the picker; if it returns
        /// nothing, the result is null.
        /// </summary>
        public virtual async Task<List<UploadImageViewModel>?> CheckAvailableMedias(List<ShareableMediaSdo> availableMedias, int minMedias, int maxMedias)
        {

            List<UploadImageViewModel> mediaToCheck = availableMedias.ToUploadImageViewModels().ToList();
            List<UploadImageViewModel>? selectedMedias;
            
            // A single media is selected automatically without showing the picker; zero or several
            // medias open the picker.
            if (mediaToCheck.Count == 1)
            {
                selectedMedias = new List<UploadImageViewModel> { mediaToCheck.FirstOrDefault() };
            }
            else
            { 
               selectedMedias = await NavigationService.Instance
                    .Navigate<MultiMediaImagePickerViewModel, MultiMediaImagePickerViewModel.Navigation,
                        List<UploadImageViewModel>>(
                        new MultiMediaImagePickerViewModel.Navigation(availableImages: mediaToCheck,
                            minMediaCount: minMedias,
                            maxMediaCount: maxMedias));
               // With minMedias 0 the picker result is returned as it is, even if null or empty;
               // callers in this document treat both as a cancel.
               if (minMedias > 0)
               {
                if (selectedMedias is null || !selectedMedias.Any())
                {
                    return null; 
                } 
               }
             
            }

            return selectedMedias;
        }
    }
}
