/*
 * Turns a promoted post into one item of the WhatsUp popup. The constructor converts the
 * promotion's Post into a PostMoblockViewModel and passes typeof(WhatsUpPopupViewModel) to the
 * conversion. The popup then assigns its own ShowPostDetailCommand to this item in
 * SetPostDetailCommand. The popup uses PostVm.Post.Id to find this item again and remove it after
 * the detail screen reports that the must-read flag was cleared.
 */
using MvvmCross.Commands;
using Eltaria.DataObject.Promotion;
using Eltaria.DataObject.SocialNetwork;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Common.Extensions.DataExtensions;
using Eltaria.Mobile.Common.ModelForClientEndpoint.PostDetail;
using Eltaria.Mobile.Common.Models.Aop;
using Eltaria.Mobile.Common.Models.Ugc;
using Eltaria.Mobile.Core.Extensions;
using Eltaria.Mobile.Core.Messenging;
using Eltaria.Mobile.Core.Services.Notifications;
using Eltaria.Mobile.Core.Services.PostDetail;
using Eltaria.Mobile.Core.Services.Preferences;
using Eltaria.Mobile.Core.Services.TimeLineHome;
using Eltaria.Mobile.Core.Services.Users;
using Eltaria.Mobile.Core.Services.WhatsUp;
using Eltaria.Mobile.Core.ViewModels.Base;
using Eltaria.Mobile.Core.ViewModels.DialogResultContainer;
using Eltaria.Mobile.Core.ViewModels.Home.MoblockViewModels;
using Eltaria.Mobile.Core.ViewModels.Legal;
using Eltaria.Mobile.Core.ViewModels.Login;
using Eltaria.Mobile.Core.ViewModels.Picker;
using Eltaria.Mobile.Core.ViewModels.PostDetailViewModels.PostV2;
using Eltaria.Mobile.Core.ViewModels.Ugc;
using Eltaria.Mobile.Core.ViewModels.Ugc.MyContents.Results;
using Eltaria.Mobile.Core.ViewModels.Ugc.MyContents.Results.MyActivity;
using Eltaria.Mobile.EmbeddedResources;
using Eltaria.Mobile.Theme.System.Resources;

namespace Eltaria.Mobile.Core.ViewModels.WhatsUpPopup;

public class WhatsUpMandatoryPostViewModel : WhatsUpItemViewModel
{
    private PostMoblockViewModel _postVm;

    public WhatsUpMandatoryPostViewModel(PromotionPostItemSdo promotionPost): base(WhatsUpType.MandatoryPost)
    {
        // promotionPost.Post is dereferenced during conversion, so a promotion without a post
        // cannot build this item.
        PostVm = promotionPost.Post.ToPostMoblockViewModel(null, typeof(WhatsUpPopupViewModel));
    }
        
    public PostMoblockViewModel PostVm
    {
        get => _postVm; 
        set
        {
            _postVm = value;
            RaisePropertyChanged(() => PostVm);
        }
    }

    /// <summary>
    /// Has no value until WhatsUpPopupViewModel.SetPostDetailCommand runs; that happens in
    /// InitializeLogic and after each update message.
    /// </summary>
    public IMvxAsyncCommand<PostMoblockViewModel> ShowPostDetailCommand { get; set; }
}
