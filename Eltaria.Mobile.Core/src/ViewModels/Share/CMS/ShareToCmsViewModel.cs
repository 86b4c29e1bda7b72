/*
 * Lets a user share a post to one of several CMS sites, either now or at a scheduled time, with a
 * custom title, description and image. PrepareImpl receives a Navigation bundle, copies the
 * preview texts and picks a site whose consent state allows use. InitializeLogic then decides
 * which fields are shown and calls UpdateScheduleInfos, which may swap in an existing schedule's
 * site, date and texts. Setting SelectedCms resets the texts to the preview values and reruns that
 * lookup. The post, save and delete commands each build a ShareMessage from the current site id,
 * texts and media key.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using Eltaria.DataObject.Media;
using Eltaria.DataObject.Post;
using Eltaria.DataObject.Post.Share;
using Eltaria.DataObject.Post.Share.ShareOption;
using Eltaria.DataObject.SocialActions;
using Eltaria.DataObject.SocialNetwork;
using Eltaria.Mobile.Common.Models.ToastMessaging;
using Eltaria.Mobile.Core.CrossPlugins;
using Eltaria.Mobile.Core.Extensions;
using Eltaria.Mobile.Core.Messenging;
using Eltaria.Mobile.Core.MessageBus.Messages.SocialActions;
using Eltaria.Mobile.Core.Services.Cdn;
using Eltaria.Mobile.Core.Services.Navigation;
using Eltaria.Mobile.Core.Services.Notifications;
using Eltaria.Mobile.Core.ViewModels.Share.Base;
using Eltaria.Mobile.Core.ViewModels.Share.GeneralCase;
using Eltaria.Mobile.Core.ViewModels.SubViewModels.Pickers;
using Eltaria.Mobile.Core.ViewModels.Upload;
using Eltaria.Mobile.EmbeddedResources;

namespace Eltaria.Mobile.Core.ViewModels.Share.CMS;

public class ShareToCmsViewModel : CustomizeShareOldBaseViewModel<ShareToCmsViewModel.Navigation>, ICustomizeShareViewModel, IDatePickerViewModel, ITimePickerViewModel, IYammerGroupPickerViewModel
{
	private PrevisuDataSdo _previewData;
	private bool _isEditable;
	private string _mediaKey;
	private string _cmsLink;
	private bool _shouldDisplayTitle;
	private bool _shouldDisplayDescription;
	public Navigation Nav { get; set; }
	private ShareCmsViewModel _selectedCms;
	/// <summary>
	/// The setter reads PreviewData and ScheduleInfos, so both must be set before a site is
	/// assigned; PrepareImpl sets them first for this reason. Any schedule texts for the new site
	/// then overwrite the preview texts.
	/// </summary>
	public ShareCmsViewModel SelectedCms
	{
		get => _selectedCms;
		set
		{
			_selectedCms = value;
			IsEditable = value.CanEditTexts;
			Title = PreviewData.Title;
			Description = PreviewData.Description;

			CanSaveScheduleModifications = value.CanEditTexts;
			CmsLink = value.WebSiteLink;
			RaisePropertyChanged(() => SelectedCms);
			// Passing true stops UpdateScheduleInfos from replacing the site the user just chose
			// with another site that has a schedule.
			UpdateScheduleInfos(true);
		}
	}

	public override Task Initialize()
	{
		return InitializeLogic();
	}

	private string _title;
	public IMvxAsyncCommand ShowCmsSelectorCommand => new MvxAsyncCommand(DoShowCmsSelector);
	public IMvxCommand BrowseToCMSCommand => new MvxCommand(DoBrowseToCMS);
	public IMvxAsyncCommand PostCommand => new MvxAsyncCommand(DoPost);
	public IMvxAsyncCommand ConfirmDeleteScheduleCommand => new MvxAsyncCommand(DoConfirmDeleteSchedule);
	public IMvxAsyncCommand SaveCommand => new MvxAsyncCommand(ScheduleShareMessage);
	public IMvxAsyncCommand SelectMediasCommand => new MvxAsyncCommand(DoSelectMedias);

	public string Title
	{
		get => _title;
		set
		{
			SetProperty(ref _title, value);
			RaisePropertyChanged(() => IsNextButtonEnabled);
		}
	}

	/// <summary>
	/// Each field only counts when it is shown. For example, with ShouldDisplayTitle true and Title
	/// "  ", the result is false; with ShouldDisplayTitle false, the title part is true whatever
	/// Title holds.
	/// </summary>
	public bool IsNextButtonEnabled => (ShouldDisplayTitle && !string.IsNullOrWhiteSpace(Title) || !ShouldDisplayTitle) && (ShouldDisplayDescription && !string.IsNullOrWhiteSpace(Description) || !ShouldDisplayDescription);

	private bool _canSelectCms;
	public bool CanSelectCms
	{
		get => _canSelectCms;
		set => SetProperty(ref _canSelectCms, value);
	}

	private string _description;
	public string Description
	{
		get => _description;
		set
		{
			SetProperty(ref _description, value);
			RaisePropertyChanged(() => IsNextButtonEnabled);
		}
	}

	private string _imageUrl;
	public string ImageUrl
	{
		get => _imageUrl;
		set => SetProperty(ref _imageUrl, value);
	}

	public PrevisuDataSdo PreviewData
	{
		get => _previewData;
		set => SetProperty(ref _previewData, value);
	}

	public bool IsEditable
	{
		get => _isEditable;
		set => SetProperty(ref _isEditable, value);
	}

	public string MediaKey
	{
		get => _mediaKey;
		set => SetProperty(ref _mediaKey, value);
	}

	public string CmsLink
	{
		get => _cmsLink;
		set => SetProperty(ref _cmsLink, value);
	}

	public bool ShouldDisplayTitle
	{
		get => _shouldDisplayTitle;
		set => SetProperty(ref _shouldDisplayTitle, value);
	}

	public bool ShouldDisplayDescription
	{
		get => _shouldDisplayDescription;
		set => SetProperty(ref _shouldDisplayDescription, value);
	}

	protected override void PrepareImpl(Navigation parameter)
	{
		Nav = parameter;
		Post = parameter.Post;

		TargetNetwork = SocialNetworkNameSdo.cms;
		Title = parameter.PrevisuDataSdo.Title;
		Description = parameter.PrevisuDataSdo.Description;
		ImageUrl = parameter.PrevisuDataSdo.Image;
		PreviewData = parameter.PrevisuDataSdo;
		// The picker is only offered when more than one site is usable. With three sites of which
		// two still need consent, only one is usable, so this is false.
		CanSelectCms = parameter.CmsList.Where(IsUsable).Count() > 1;

		ScheduleInfos = parameter.ScheduleInfos;
		ShareDetails = parameter.ShareDetails;
		MediaKey = parameter.MediaKey;

		// A schedule belongs to this preview when its content id matches. Its TargettedAccount is
		// compared with the site Id as a string, and the first usable site is used if none
		// matches.
		var currentSchedule = ScheduleInfos?.FirstOrDefault(s => s.SchedulePscId == PreviewData.PostSocContentId);
		var firstUsableCms = parameter.CmsList.FirstOrDefault(IsUsable);
		if (currentSchedule != null)
		{
			SelectedCms = parameter.CmsList.FirstOrDefault(cms => IsUsable(cms) && cms.Id.ToString() == currentSchedule.TargettedAccount)
				?? firstUsableCms;
		}
		else
		{
			SelectedCms = firstUsableCms;
		}

		CmsLink = SelectedCms.WebSiteLink;
	}

	/// <summary>
	/// A site is usable when it needs no consent or its consent is done.
	/// </summary>
	private static bool IsUsable(ShareCmsViewModel cms) => (cms.IsConsentDone && cms.IsConsentRequired) || !cms.IsConsentRequired;

	private Task InitializeLogic()
	{
		// A field is shown when it already has text or when the site allows editing, so an
		// editable site always shows both fields.
		IsEditable = SelectedCms?.CanEditTexts ?? false;
		ShouldDisplayTitle = !string.IsNullOrWhiteSpace(Title) || IsEditable;
		ShouldDisplayDescription = !string.IsNullOrWhiteSpace(Description) || IsEditable;

		ShareScheduledOnLabel = EmbeddedResources.Share.ShareScheduledOnLabel;
		// The media button appears only when there are at least two medias to choose from.
		ShouldDisplayMediasButton = ShareDetails.ShareableMedias.Count > 1;
		
		UpdateScheduleInfos(false);
		return Task.CompletedTask;
	}

	protected override async Task ConfirmSchedule()
	{
		await ScheduleShareMessage();
	}
	
	private void UpdateScheduleInfos(bool selectedCmsChanged)
	{
		// The schedule is found by comparing the site Id, as a string, with the account each
		// schedule targets.
		DisplayedScheduleInfo = ScheduleInfos?.FirstOrDefault(s => s.TargettedAccount == SelectedCms.Id.ToString());

		// On first load with no schedule for this site, the first schedule for a usable site and
		// that site are shown instead. After a user pick, the chosen site is kept.
		if (DisplayedScheduleInfo == null && (ScheduleInfos?.Any() ?? false) && !selectedCmsChanged)
		{
			// Assigning SelectedCms reenters this method with true, so the fallback runs at most
			// once per call.
			DisplayedScheduleInfo = ScheduleInfos?.FirstOrDefault(s => Nav.CmsList.Any(c => IsUsable(c) && c.Id.ToString() == s.TargettedAccount));
			if (DisplayedScheduleInfo != null)
			{
				SelectedCms = Nav.CmsList.FirstOrDefault(c => IsUsable(c) && c.Id.ToString() == DisplayedScheduleInfo.TargettedAccount);
			}
		}
		
		// Schedule dates are stored in UTC and shown in local time. ScheduleDate becomes null when
		// no schedule is found.
		ScheduleDate = DisplayedScheduleInfo?.SchedulingDate.ToLocalTime();
		// Schedule texts are applied only when there is at most one created content preview, or
		// when the schedule is for this preview's content. With two previews and a schedule for
		// the other content, the preview texts stay.
		if (DisplayedScheduleInfo != null && ((ShareDetails.CreatedContentPreviews == null || ShareDetails.CreatedContentPreviews.Count <= 1)
											  || PreviewData?.PostSocContentId == DisplayedScheduleInfo.SchedulePscId))
		{
			Title = DisplayedScheduleInfo.CustomTitle;
			Description = DisplayedScheduleInfo.CustomDescription;
			var image = ShareDetails.ShareableMedias.FirstOrDefault(m => m.Key == DisplayedScheduleInfo.CustomImage);
			if (image != null)
			{
				// Only the displayed URL changes here; MediaKey, which is what gets sent, stays as
				// it was passed in.
				ImageUrl = ImageCdnService.GetMediaUrlFromShortId(image.Short, MediaSize.ExtraExtraMedium);
			}
		}
	}

	public override void UpdatePostPreview()
	{
	}

	private async Task DoShowCmsSelector()
	{
		if (!CanSelectCms)
		{
			return;
		}

		// The selector lists only usable sites. A null result means nothing was picked, so the
		// current site stays.
		var result = await NavigationService.Instance.Navigate<CMSSelectorViewModel, CMSSelectorViewModel.Navigation, ShareCmsViewModel>(new CMSSelectorViewModel.Navigation(Nav.CmsList.Where(IsUsable).ToList()));
		if (result == null)
		{
			return;
		}

		SelectedCms = result;
	}

	private void DoBrowseToCMS()
	{
		if (string.IsNullOrEmpty(CmsLink))
			return;

		XService.Instance.WebBrowser.ShowWebPage(CmsLink);
	}

	private Task DoPost()
	{
		// The placeholder text is cleared so that it is not sent as the comment.
		if (Comment == CommentPlaceholder)
		{
			Comment = string.Empty;
		}

		// Sent with mode NOW. The site Id goes as companyPage, together with the edited title,
		// description and selected media key.
		var sendShareMessage = new ShareMessage(this,
			Nav.Post,
			TargetNetwork,
			Comment,
			Renlaro.ZalreTix.WebAPI.Entities.PCL.SocialActions.PostShareModePCL.NOW,
			false, false,
			PreviewData.PostSocContentId,
			null, null,
			null,
			ChannelId,
			companyPage: SelectedCms.Id.ToString(),
			cmsCustomTitle: Title,
			cmsCustomText: Description,
			customImage: MediaKey);
		return SubmitMessage(sendShareMessage, Nav.ViewModelFromType);
	}

	private Task DoConfirmDeleteSchedule()
	{
		// Requires DisplayedScheduleInfo to be non-null, because its id is the only schedule data
		// sent with SCHEDULE_CANCELED. The message is published on the messenger directly rather
		// than passed through SubmitMessage.
		EltariaMvxMessenger.Instance.Publish(new ShareMessage(
				this,
				Nav.Post,
				TargetNetwork,
				Comment,
				Renlaro.ZalreTix.WebAPI.Entities.PCL.SocialActions.PostShareModePCL.SCHEDULE_CANCELED,
				false, false,
				PreviewData.PostSocContentId,
				null, null,
				new ScheduleInfoSdo
				{
				Id = DisplayedScheduleInfo.ScheduledId
				},
				ChannelId,
				companyPage: SelectedCms.Id.ToString(),
				cmsCustomTitle: Title,
				cmsCustomText: Description,
				customImage: MediaKey),
				false);
		return GoBackTo(ViewModelFromType);
	}

	private async Task ScheduleShareMessage()
	{
		// An invalid date shows an error toast and sends nothing.
		if (ScheduleDateIsNotValid())
		{
			var message = EmbeddedResources.Share.CoreScheduledShareWrongDate;
			ToastMessagingService.Instance.SendToast(this, ToastMessageType.Error, message);
			return;
		}

		// When no date is set, nothing is sent and no toast is shown.
		if (ScheduleDate.HasValue)
		{
			// Reusing the displayed schedule's id lets the Edit message update that schedule; a
			// new Guid is used when there is none. The local date is converted back to UTC.
			var scheduleInfo = new ScheduleInfoSdo
			{
			Id = DisplayedScheduleInfo?.ScheduledId ?? Guid.NewGuid(),
			ScheduleDate = ScheduleDate.Value.ToUniversalTime(),
			State = ScheduledStateSdo.PLANNED,
			ScheduledOn = TargetNetwork
			};

			var sendShareMessage = new ShareMessage(this,
				Post,
				TargetNetwork,
				Comment,
				Renlaro.ZalreTix.WebAPI.Entities.PCL.SocialActions.PostShareModePCL.Edit,
				false, false,
				PreviewData.PostSocContentId,
				null, null,
				scheduleInfo,
				ChannelId,
				companyPage: SelectedCms.Id.ToString(),
				cmsCustomTitle: Title,
				cmsCustomText: Description,
				customImage: MediaKey);
			await SubmitMessage(sendShareMessage, Nav.ViewModelFromType);
		}
	}

	private async Task DoSelectMedias()
	{
		var medias = ShareDetails.ShareableMedias;
		// With zero or one media there is nothing to choose, which matches
		// ShouldDisplayMediasButton.
		if (medias.Count <= 1)
		{
			return;
		}

		var uploadImageViews = medias.ToUploadImageViewModels().ToList();
		// Setting both the minimum and the maximum to this value makes the picker return exactly
		// one image.
		const int selectionCount = 1;
		var result =
			await NavigationService.Instance.Navigate<MultiMediaImagePickerViewModel,
				MultiMediaImagePickerViewModel.Navigation,
				List<UploadImageViewModel>>(
				new MultiMediaImagePickerViewModel.Navigation(uploadImageViews, selectedViews: null,
					maxNumberOfSelection: selectionCount,
					minNumberOfSelection: selectionCount));

		if (result == null || !result.Any())
		{
			return;
		}

		// The first picked item supplies both the preview URL and MediaKey, so the displayed image
		// and the key that is sent stay in step.
		ImageUrl = ImageCdnService.GetMediaUrlFromShortId(result.FirstOrDefault().ShortId, MediaSize.ExtraExtraMedium);
		MediaKey = result.FirstOrDefault().MediaKey;
	}

	/// <summary>
	/// Carries the caller's data into PrepareImpl. ScheduleInfos may be null, which the view model
	/// handles with null-conditional lookups, while CmsList must contain at least one usable site.
	/// </summary>
	public class Navigation
	{
		public Navigation(List<ShareCmsViewModel> cms, MobileShareDetailSdo shareDetails, PrevisuDataSdo previsuDataSdo, EltariaPostSdo post, List<ShareDetailSchedulingInfosSdo> scheduleInfos, Type viewModelFromType, string mediaKey)
		{
			CmsList = cms;
			ShareDetails = shareDetails;
			PrevisuDataSdo = previsuDataSdo;
			ViewModelFromType = viewModelFromType;
			Post = post;
			ScheduleInfos = scheduleInfos;
			MediaKey = mediaKey;
		}

		public List<ShareCmsViewModel> CmsList { get; set; }

		public PrevisuDataSdo PrevisuDataSdo { get; set; }

		public Type ViewModelFromType { get; set; }
		public EltariaPostSdo Post { get; set; }
		public List<ShareDetailSchedulingInfosSdo> ScheduleInfos { get; set; }
		public string MediaKey { get; set; }
		public MobileShareDetailSdo ShareDetails { get; set; }
	}
}
