/*
 * WeChat variant of the preview chooser. The base class handles the choice and calls Share with
 * the post id and the chosen preview, which this class passes to WechatService to post on Moments.
 */
using System;
using System.Threading.Tasks;
using Eltaria.Mobile.Common.Models.Share;
using Eltaria.Mobile.Core.Services.SocialNetworks;
using Eltaria.Mobile.Core.ViewModels.Share.Base;

namespace Eltaria.Mobile.Core.ViewModels.Share.Wechat
{
    /// <summary>
    /// Chooser of the preview shared to WeChat Moments when the post offers several.
    /// </summary>
    public class ShareWechatChoosePreviewViewModel : ShareChoosePreviewBaseViewModel<ShareWechatChoosePreviewViewModel.ShareWechatNavigation>
    {
        /// <summary>
        /// Unlike the WhatsApp and Xing choosers, this passes the whole preview to the service
        /// rather than its flag and content id.
        /// </summary>
        protected override Task Share(Guid postId, PostSharePreview preview) =>
            WechatService.Instance.ShareOnMoments(postId, preview);

        public class ShareWechatNavigation : ShareChoosePreviewNavigation
        {
            /// <summary>
            /// Adds nothing to the base navigation object; the post id, previews JSON and calling
            /// screen type are forwarded unchanged.
            /// </summary>
            public ShareWechatNavigation(Guid postId, string previewsAsJson, Type viewModelFromType)
                : base(postId, previewsAsJson, viewModelFromType)
            {
            }
        }
    }
}
