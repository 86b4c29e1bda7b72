/*
 * Xing variant of the preview chooser. The base class handles the choice and calls Share with the
 * post id and the chosen preview, from which this class hands XingShareService only the
 * post-as-own flag and the content id.
 */
using System;
using System.Threading.Tasks;
using Eltaria.Mobile.Common.Models.Share;
using Eltaria.Mobile.Core.Services.SocialNetworks;
using Eltaria.Mobile.Core.ViewModels.Share.Base;

namespace Eltaria.Mobile.Core.ViewModels.Share.Xing
{
    /// <summary>
    /// Chooser of the preview shared to Xing when the post offers several.
    /// </summary>
    public class ShareXingChoosePreviewViewModel : ShareChoosePreviewBaseViewModel<ShareXingChoosePreviewViewModel.Navigation>
    {
        /// <summary>
        /// A preview whose IsPostAsYourOwn is null is sent as false; PostSocContentId is passed as
        /// it is.
        /// </summary>
        protected override Task Share(Guid postId, PostSharePreview preview) =>
            XingShareService.Instance.Share(postId, preview.IsPostAsYourOwn.GetValueOrDefault(), preview.PostSocContentId);

        public class Navigation : ShareChoosePreviewNavigation
        {
            /// <summary>
            /// Adds nothing to the base navigation object; all three values are forwarded
            /// unchanged.
            /// </summary>
            public Navigation(Guid postId, string previewsAsJson, Type viewModelFromType)
                : base(postId, previewsAsJson, viewModelFromType)
            {
            }
        }
    }
}
