/*
 * WhatsApp variant of the preview chooser. The base class handles the choice and calls Share with
 * the post id and the chosen preview, from which this class hands WhatsAppService only the
 * post-as-own flag and the content id.
 */
using System;
using System.Threading.Tasks;
using Eltaria.Mobile.Common.Models.Share;
using Eltaria.Mobile.Core.Services.SocialNetworks;
using Eltaria.Mobile.Core.ViewModels.Share.Base;

namespace Eltaria.Mobile.Core.ViewModels.Share.WhatsApp
{
    /// <summary>
    /// Chooser of the preview shared to WhatsApp when the post offers several.
    /// </summary>
    public class ShareWhatsAppChoosePreviewViewModel : ShareChoosePreviewBaseViewModel<ShareWhatsAppChoosePreviewViewModel.ShareWhatsAppNavigation>
    {
        /// <summary>
        /// A preview whose IsPostAsYourOwn is null is sent as false; PostSocContentId is passed as
        /// it is.
        /// </summary>
        protected override Task Share(Guid postId, PostSharePreview preview) =>
            WhatsAppService.Instance.Share(postId, preview.IsPostAsYourOwn.GetValueOrDefault(), preview.PostSocContentId);

        public class ShareWhatsAppNavigation : ShareChoosePreviewNavigation
        {
            /// <summary>
            /// Adds nothing to the base navigation object; all three values are forwarded
            /// unchanged.
            /// </summary>
            public ShareWhatsAppNavigation(Guid postId, string previewsAsJson, Type viewModelFromType)
                : base(postId, previewsAsJson, viewModelFromType)
            {
            }
        }
    }
}
