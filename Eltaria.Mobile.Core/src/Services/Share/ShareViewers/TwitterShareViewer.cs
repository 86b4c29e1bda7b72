/*
 * Handles sharing a post to the Twitter network. When the company enables the share plugin, the
 * post is retweeted or sent directly and no screen opens. Otherwise the allowed media count is
 * checked and the user is sent to the customize screen with the serialized post, the share details
 * and the selected medias. Company-page shares follow the same path.
 */
using Eltaria.DataObject.Post.Share.ShareOption;
using Eltaria.DataObject.Post;
using Eltaria.DataObject.Post.Share;
using Eltaria.DataObject.SocialNetwork;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.Models.Posts;
using Eltaria.Mobile.Core.CrossPlugins;
using Eltaria.Mobile.Core.Services.Navigation;
using Eltaria.Mobile.Core.Services.Share.ShareViews;
using Eltaria.Mobile.Core.Services.SocialNetworks;
using Eltaria.Mobile.Core.ViewModels.Share.Twitter;
using Eltaria.Mobile.Core.ViewModels.Upload;

namespace Eltaria.Mobile.Core.Services.Share.ShareViewers
{
	internal class TwitterShareViewer : NetworkShareViewer
	{
        
		public override async Task GoToViewModel(EltariaPostSdo post,SocialNetworkNameSdo targetNetwork,
			MobileShareDetailSdo shareDetails, string serializedPost, string serializedShareDetails, string serializedPostSharePreview,
			Type viewModelFromType, Guid? channelId)
		{
            // Without share details there is nothing to share or navigate with, so the call does
            // nothing.
            if (shareDetails == null)
                return;
            var scheduleInfos = shareDetails.SchedulingInfos;
            // A scheduled share takes its post-as-your-own value from the scheduling info, while
            // an immediate share uses the popin default.
            bool payoValue = scheduleInfos != null ? scheduleInfos.IsPostAsYourOwn : shareDetails.SharePopinDisplayParam.PayoOn;
			var shareDetailsAvailableOptions = shareDetails.AvailableOptions;

			var enabledMedias = new List<UploadImageViewModel>();
			if (EltariaApp.Instance.CurrentCompanyParameters.EnableTwitterSharePlugin)
				{
				// A post that came from this network is retweeted by the share details id, and any
				// other post is sent as a new tweet; neither path opens a screen.
				if (post.SocialNetwork() == SocialNetworkNameSdo.twitter)
					await XService.Instance.TwitterClient.Retweet(shareDetails.Id);//Retweet
                else
                    await TwitterService.Instance.SendToTwitterAsync(post);
            }
           else
			{
				// Matches the exact option type, so a subclass of
				// ShareMultipleMediasShareOptionSdo is not picked up.
				var shareMultipleMediasShareOptionSdo = shareDetailsAvailableOptions?.FirstOrDefault(o => o.GetType() == typeof(ShareMultipleMediasShareOptionSdo)) as ShareMultipleMediasShareOptionSdo;
				
				if (shareMultipleMediasShareOptionSdo != null && scheduleInfos == null) // when scheduling skip Medias checkup
                { 
					var selectedMediasDisplayMode = shareMultipleMediasShareOptionSdo.MediasDisplayModes.FirstOrDefault(d => d.Selected);

					// The limits come from the selected display mode only when it targets this
					// network; otherwise, or when no mode is selected, the option's own MinMedias
					// and MaxMedias apply. Example: a selected mode for this network allowing 4
					// while the option allows 10 gives a max of 4.
					var max = selectedMediasDisplayMode?.TargetNetworkName == targetNetwork ? selectedMediasDisplayMode.MaxMedias : shareMultipleMediasShareOptionSdo.MaxMedias;
					var min = selectedMediasDisplayMode?.TargetNetworkName == targetNetwork ? selectedMediasDisplayMode.MinMedias : shareMultipleMediasShareOptionSdo.MinMedias;
					enabledMedias = await CheckAvailableMedias(shareMultipleMediasShareOptionSdo.ShareableMedias, min, max);
					// A null or empty selection ends the share without navigating.
					if (enabledMedias == null || !enabledMedias.Any()) //no medias selected
						return;
				}

                // enabledMedias is still the empty list when there is no media option or the share
                // is scheduled.
                await NavigationService.Instance.Navigate<CustomizeTwitterShareViewModel, CustomizeTwitterShareViewModel.Navigation>(new CustomizeTwitterShareViewModel.Navigation(serializedPost, serializedShareDetails, serializedPostSharePreview,
					targetNetwork, payoValue, true, viewModelFromType, channelId, medias: enabledMedias));
				}
		}

		/// <summary>
		/// Company pages get no special handling here and follow the same flow as a normal share.
		/// </summary>
		public override async Task HandleCompanyPages(EltariaPostSdo post, SocialNetworkNameSdo targetNetwork,MobileShareDetailSdo shareDetails,
			string serializedPost, string serializedShareDetails, string serializedPostSharePreview,
			Type viewModelFromType, Guid? channelId)
		{
			await GoToViewModel(post, targetNetwork, shareDetails, serializedPost, serializedShareDetails, serializedPostSharePreview, viewModelFromType, channelId);
		}
    }
}
