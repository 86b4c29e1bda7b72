/*
 * Shows the descriptions of a created-content post for one target network, lets the user pick one
 * to share, and lets them choose the company page it is shared as. PrepareImpl stores the
 * Navigation parameter, and Initialize then runs InitializeLogic. InitializeLogic deserializes the
 * post, fetches share details, builds Descriptions with their scheduled flags, and finally works
 * out the default company page and selector visibility. Tapping a description goes to the Facebook
 * link share, the CMS share processing, or the customize screen, depending on network and
 * settings. ShowCompanyPagesCommand can replace the chosen page or switch to the Facebook default
 * flow.
 */
using AsyncAwaitBestPractices;
using Eltaria.DataObject.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.Posts;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.Post;
using MvvmCross.Commands;
using Newtonsoft.Json;
using Eltaria.DataObject.Post;
using Eltaria.DataObject.Post.Share;
using Eltaria.DataObject.SocialActions;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.Models.Share;
using Eltaria.Mobile.Common.Models.SocialActions;
using Eltaria.Mobile.Core.Extensions;
using Eltaria.Mobile.Core.Services.Navigation;
using Eltaria.Mobile.Core.Services.Posts;
using Eltaria.Mobile.Core.Services.SocialNetworks;
using Eltaria.Mobile.Core.ViewModels.Base;
using Eltaria.Mobile.Core.ViewModels.Share.SubViewModels;
using Eltaria.Mobile.Core.ViewModels.Share.SubViewModels.Extensions;
using Eltaria.Mobile.Core.ViewModels.CompanyPage;
using Eltaria.Mobile.Core.ViewModels.Upload;
using Eltaria.Mobile.EmbeddedResources;
using DataObjectSocialNetwork = Eltaria.DataObject.SocialNetwork;
using MobileCommonEltariaApp = Eltaria.Mobile.Common.EltariaApp;
using DataObjectCompanyPage = Eltaria.DataObject.CompanyPage;
using ApiRequestsPosts = Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.Posts;
using ApiResponsesPosts = Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.Post;

namespace Eltaria.Mobile.Core.ViewModels.Share.CreatedContent
{
	public class ShareCreatedContentChooseDescriptionViewModel : BaseViewModel<ShareCreatedContentChooseDescriptionViewModel.Navigation>
	{
		/// <summary>
		/// Parameter handed over by the previous screen. PrepareImpl stores it, and InitializeLogic
		/// reads its values.
		/// </summary>
		public class Navigation
		{
			public Navigation() { }

			/// <summary>
			/// SerializedPost must be the JSON of a EltariaPostSdo, because InitializeLogic
			/// deserializes it into that type.
			/// </summary>
			public Navigation(
				string           serializedPost,
				DataObjectSocialNetwork.SocialNetworkNameSdo targetNetwork,
				bool              isFirstStep,
				Type              viewModelFromType,
				Guid?             channelId)
			{
				SerializedPost    = serializedPost;
				TargetNetwork     = targetNetwork;
				IsFirstStep       = isFirstStep;
				ViewModelFromType = viewModelFromType;
				ChannelId         = channelId;
			}

			public DataObjectSocialNetwork.SocialNetworkNameSdo TargetNetwork { get; set; }
			public string           SerializedPost    { get; set; }
			public bool              IsFirstStep       { get; set; }
			public Type              ViewModelFromType { get; set; }
			public Guid?             ChannelId         { get; set; }
		}

		/// <summary>
		/// Hides the bottom navigation every time the view appears, not only the first time.
		/// </summary>
		public override void ViewAppeared()
		{
			this.IsBottomNavigationVisible(false);
		}

		/// <summary>
		/// Any exception from InitializeLogic, including a failed share-details request, surfaces
		/// through the returned Task.
		/// </summary>
		public override Task Initialize()
		{
			return InitializeLogic();
		}

		#region Commands

		/// <summary>
		/// Both command properties create a new command object on every read.
		/// </summary>
		public IMvxAsyncCommand<PostSharePreviewViewModel> DescriptionClickCommand => new MvxAsyncCommand<PostSharePreviewViewModel>(DoDescriptionClickCommand);
		public IMvxAsyncCommand                            ShowCompanyPagesCommand    => new MvxAsyncCommand(DoShowCompanyPages);

		
		#endregion

		#region Properties

		public string CancelLabel    => Eltaria.Mobile.EmbeddedResources.Share.CancelShareButtonLabel;
		public string NextLabel      => Eltaria.Mobile.EmbeddedResources.Share.NextLabel;
		public string ShareQuestion  => Eltaria.Mobile.EmbeddedResources.Share.CreatedContentShareQuestion;
		public Guid? ChannelId
		{
			get => _channelId;
			set => SetProperty(ref _channelId, value);
		}
		public string CompanyPageId
		{
			get => _companyPageId;
			set => SetProperty(ref _companyPageId, value);
		}
		public string UserPicture
		{
			get => _userPicture;
			set => SetProperty(ref _userPicture, value);
		}
		public string Username
		{
			get => _username;
			set => SetProperty(ref _username, value);
		}
		public bool HasMultiplePages
		{
			get => _hasMultiplePages;
			set => SetProperty(ref _hasMultiplePages, value);
		}
		public bool ShouldDisplayCompanyPagesSelector
		{
			get => _shouldDisplayCompanyPagesSelector;
			set => SetProperty(ref _shouldDisplayCompanyPagesSelector, value);
		}
		public bool ShouldShowFacebookDefault
		{
			get => _shouldShowFacebookDefault;
			set => SetProperty(ref _shouldShowFacebookDefault, value);
		}
		public bool IsFirstStep
		{
			get => _isFirstStep;
			set => SetProperty(ref _isFirstStep, value);
		}
		public DataObjectSocialNetwork.SocialNetworkNameSdo TargetNetwork
		{
			get => _targetNetwork;
			set => SetProperty(ref _targetNetwork, value);
		}
		public string SocialAccountName
		{
			get => _socialAccountName;
			set => SetProperty(ref _socialAccountName, value);
		}
		public string CreatedByLabel
		{
			get => _createdByLabel;
			set => SetProperty(ref _createdByLabel, value);
		}
		public bool IsSocialNetworkPictureVisible
		{
			get => _isSocialNetworkPictureVisible;
			set => SetProperty(ref _isSocialNetworkPictureVisible, value);
		}
		public bool SocialAccountIsUser
		{
			get => _socialAccountIsUser;
			set => SetProperty(ref _socialAccountIsUser, value);
		}
		public DataObjectSocialNetwork.SocialNetworkNameSdo SocialNetworkName
		{
			get => _socialNetworkName;
			set => SetProperty(ref _socialNetworkName, value);
		}
		public string SocialAccountPictureUrl
		{
			get => _socialAccountPictureUrl;
			set => SetProperty(ref _socialAccountPictureUrl, value);
		}
		public bool IsCompanyTaglineVisible
		{
			get => _isCompanyTaglineVisible;
			set => SetProperty(ref _isCompanyTaglineVisible, value);
		}
		public bool IsCompanyTaglineRequired
		{
			get => _isCompanyTaglineRequired;
			set => SetProperty(ref _isCompanyTaglineRequired, value);
		}
		public bool IsCompanyTaglineChecked
		{
			get => _isCompanyTaglineChecked;
			set => SetProperty(ref _isCompanyTaglineChecked, value);
		}
		public string CompanyTaglineLabel
		{
			get => _companyTaglineLabel;
			set => SetProperty(ref _companyTaglineLabel, value);
		}
		public string CompanyTagline
		{
			get => _companyTagline;
			set => SetProperty(ref _companyTagline, value);
		}
		public string PostLinkLabel
		{
			get => _postLinkLabel;
			set => SetProperty(ref _postLinkLabel, value);
		}
		public string PostLink
		{
			get => _postLink;
			set => SetProperty(ref _postLink, value);
		}
		public bool IsPostLinkEditEnabled
		{
			get => _isPostLinkEditEnabled;
			set => SetProperty(ref _isPostLinkEditEnabled, value);
		}
		public bool IsPostLinkLabelVisible
		{
			get => _isPostLinkLabelVisible;
			set => SetProperty(ref _isPostLinkLabelVisible, value);
		}
		public bool IsPostLinkVisible
		{
			get => _isPostLinkVisible;
			set => SetProperty(ref _isPostLinkVisible, value);
		}
		public IList<PostSharePreviewViewModel> Descriptions
		{
			get => _descriptions;
			set => SetProperty(ref _descriptions, value);
		}

		private string                  _companyPageId;
		private string                  _userPicture;
		private string                  _username;
		private bool                    _hasMultiplePages;
		private bool                    _shouldShowFacebookDefault;
		private bool                    _isFirstStep;
		private DataObjectSocialNetwork.SocialNetworkNameSdo      _targetNetwork;
		private string                  _socialAccountName;
		private string                  _createdByLabel;
		private bool                    _isSocialNetworkPictureVisible;
		private bool                    _socialAccountIsUser;
		private DataObjectSocialNetwork.SocialNetworkNameSdo      _socialNetworkName;
		private string                  _socialAccountPictureUrl;
		private bool                    _isCompanyTaglineVisible;
		private bool                    _isCompanyTaglineRequired;
		private bool                    _isCompanyTaglineChecked;
		private string                  _companyTaglineLabel;
		private string                  _companyTagline;
		private string                  _postLinkLabel;
		private string                  _postLink;
		private bool                    _isPostLinkEditEnabled;
		private bool                    _isPostLinkLabelVisible;
		private bool                    _isPostLinkVisible;
		private IList<PostSharePreviewViewModel>       _descriptions;
		/// <summary>
		/// Endorsement setting for the target network, chosen from the current company's
		/// endorsement settings in InitializeLogic.
		/// </summary>
		private EndorsementSetting      _endorsementSettings;
		/// <summary>
		/// Post deserialized from Nav.SerializedPost. It supplies the descriptions, the post id,
		/// and the account picture.
		/// </summary>
		private EltariaPostSdo        _post;
		private bool                    _shouldDisplayCompanyPagesSelector;
		private Guid?                   _channelId;
		/// <summary>
		/// Copied from the navigation parameter in PrepareImpl and passed on to the Facebook and
		/// CMS share paths.
		/// </summary>
		private Type                    _viewModelFromType;
		/// <summary>
		/// Share details for this post and network. Their ShareData provides the schedules that
		/// mark descriptions, and it is forwarded to later screens.
		/// </summary>
		private PostShareDetailResponsePcl _shareDetails;
		#endregion

		public ShareCreatedContentChooseDescriptionViewModel()
		{
		}

		/// <summary>
		/// InitializeLogic reads Nav, so this must run before Initialize.
		/// </summary>
		protected override void PrepareImpl(Navigation parameter)
		{
			Nav               = parameter;
			_viewModelFromType = Nav.ViewModelFromType;
		}

		/// <summary>
		/// Leaving this step drops the share being prepared; the back press is consumed.
		/// </summary>
		public bool CancelScheduledShare()
		{
			// The close is started without waiting for it to finish. Returning true reports the
			// back press as handled right away.
			Close().SafeFireAndForget();
			return true;
		}

		public Navigation Nav { get; set; }

		public async Task InitializeLogic()
		{
			_post          = JsonConvert.DeserializeObject<EltariaPostSdo>(Nav.SerializedPost);
			ChannelId      = Nav.ChannelId;
			TargetNetwork  = Nav.TargetNetwork;
			IsFirstStep    = Nav.IsFirstStep;
			_endorsementSettings = SocialShareFactoryService.Instance.GetEndorsementSetting(TargetNetwork, MobileCommonEltariaApp.Instance.CurrentCompany.EndorsementSettings);
			// Awaited before InitData because InitData reads _shareDetails.ShareData. If the
			// request throws, neither InitData nor InitializeSocialNetworkInfos runs.
			_shareDetails  = await PostService.Instance.GetShareDetails(new PostShareDetailRequestPcl
			{
				PotId         = _post.Id,
				TargetNetwork = TargetNetwork
			}, CancellationToken);
			InitData();
			InitializeSocialNetworkInfos();
		}

		private void InitializeSocialNetworkInfos()
		{
			var currentCompanyPages = new List<DataObjectCompanyPage.CompanyPageLightSdo>();

			// Get stored Company Pages
			ShouldDisplayCompanyPagesSelector = TargetNetwork == DataObject.SocialNetwork.SocialNetworkNameSdo.facebook   ||
												TargetNetwork == DataObject.SocialNetwork.SocialNetworkNameSdo.linkedin   ||
												TargetNetwork == DataObject.SocialNetwork.SocialNetworkNameSdo.FacebookRetroCompatibility;

			if (MobileCommonEltariaApp.Instance.CurrentCompanyParameters.IsCompanyPageShareEnabled)
			{
				// Stored pages are looked up by the network name in lower case. A network with no
				// entry hides the selector.
				if (MobileCommonEltariaApp.Instance.CurrentUserProfile.CompanyPages.TryGetValue(TargetNetwork.ToLowerString(),
					                                                           out currentCompanyPages))
				{
					// SingleOrDefault throws if more than one page for the network is marked as
					// the user's own account.
					var currentConnectedProfile = currentCompanyPages.SingleOrDefault(p => p.IsMyAccount());

					if (currentConnectedProfile != null)
					{
						UserPicture     = currentConnectedProfile.AccountPictureUrl;
						Username        = currentConnectedProfile.Text;
						CompanyPageId   = currentConnectedProfile.Id;
					}
					else
					{
						// Falls back to the first stored page. With an empty list, picture, name
						// and page id all become null.
						var firstCompany = currentCompanyPages.FirstOrDefault();
						UserPicture     = firstCompany?.AccountPictureUrl;
						Username        = firstCompany?.Text;
						CompanyPageId   = firstCompany?.Id;
					}

					// Applies to facebook only, not FacebookRetroCompatibility. For example,
					// facebook without page permission gives true, and linkedin always gives
					// false.
					ShouldShowFacebookDefault = TargetNetwork == DataObject.SocialNetwork.SocialNetworkNameSdo.facebook &&
												(MobileCommonEltariaApp.Instance.CurrentCompanyParameters.IsFacebookShareMode2018 ||
												 !MobileCommonEltariaApp.Instance.CurrentCompanyParameters.IsFacebookCompanyPagePermissionGranted);

					// Only ever set to true. With a single page it keeps its previous value, which
					// starts as false.
					if (currentCompanyPages.Count >= 2)
					{
						HasMultiplePages = true;
					}

					ShouldDisplayCompanyPagesSelector = true;
				}
				else
				{
					ShouldDisplayCompanyPagesSelector = false;
				}
			}
			else
			{
				ShouldDisplayCompanyPagesSelector = false;
			}
		}

		private void InitData()
		{
			// LinkedIn previews pass an empty string first and use the description title and crop
			// image, leaving out the text. Other networks pass title, text and image.
			if (TargetNetwork == DataObject.SocialNetwork.SocialNetworkNameSdo.linkedin)
			{
				Descriptions = _post.CreatedContentDescriptions.Select(d =>
				{
					var desc = new PostSharePreview(string.Empty, d.Title, d.ImageUrlCrop).ToPostSharePreviewViewModel();
					desc.PostSocContentId = d.PscId;
					// Comparing with true turns a missing ShareData or Schedules list into false.
					// A description counts as scheduled only when a schedule's SchedulePscId
					// equals its PscId.
					desc.IsScheduled = _shareDetails.ShareData?.Schedules?.Any(s => s.SchedulePscId == desc.PostSocContentId) ==
									   true;
					return desc;
				}).ToList();
			}
			else
			{
				Descriptions = _post.CreatedContentDescriptions.Select(d =>
				{
					var desc = new PostSharePreview(d.Title, d.Text, d.ImageUrlCrop, null, null, null, null).ToPostSharePreviewViewModel();
					desc.PostSocContentId = d.PscId;
					desc.IsScheduled = _shareDetails.ShareData?.Schedules?.Any(s => s.SchedulePscId == desc.PostSocContentId) ==
									   true;
					return desc;
				}).ToList();
			}
		}

		/// <summary>
		/// Reads _post, so it can only be called after InitializeLogic has deserialized the post.
		/// </summary>
		public void InitSocialAccountPicture()
		{
			SocialAccountPictureUrl = _post.AccountProfilePicture;
			SocialAccountIsUser     = _post.SocialAccountIsUser();
		}

		public void Reinitialize()
		{
		}

		#region Command Implementations
		/// <summary>
		/// Checks run in a fixed order: the Facebook default flow first, then CMS, then the
		/// customize screen. For example, a CMS target skips the first branch because its network
		/// is not facebook.
		/// </summary>
		private Task DoDescriptionClickCommand(PostSharePreviewViewModel item)
		{
			if (ShouldShowFacebookDefault && TargetNetwork == DataObject.SocialNetwork.SocialNetworkNameSdo.facebook)
			{
				if (MobileCommonEltariaApp.Instance.CurrentCompanyParameters.IsFacebookShareMode2018 ||
					!MobileCommonEltariaApp.Instance.CurrentCompanyParameters.IsFacebookCompanyPagePermissionGranted)
				{
					// On iOS this screen starts closing before the link share begins. The close
					// Task is not awaited.
					if (MobileCommonEltariaApp.Instance.CurrentDevice.IsIos)
					{
						Close();
					}
					// The tapped description's PscId is passed so the link share targets that
					// specific description.
					return FacebookService.Instance.ShareLink(ChannelId,
					                                          _post.Id,
					                                          false,
					                                          _viewModelFromType,
					                                          null,
					                                          item.PostSocContentId);
				}
			}
			if (TargetNetwork == DataObject.SocialNetwork.SocialNetworkNameSdo.cms)
			{
				// CMS sharing is processed synchronously here, so an already completed task is
				// returned.
				global::Eltaria.Mobile.Core.Extensions.EltariaPostSdoExtensions.ProcessCmsShare(_post, _shareDetails, _viewModelFromType, true, item);
				return Task.CompletedTask;
			}

			// This is null when _shareDetails is null or its ShareData is not a
			// MobileShareDetailSdo, and that null is passed on unchanged.
			var mobileShareDetails = _shareDetails?.ShareData as MobileShareDetailSdo;

			// A description without a PscId does nothing when tapped.
			if (item.PostSocContentId != null)
			{
				// Forwards the chosen company page id, picture and name, so the customize screen
				// shares as that page.
				return NavigationService.Instance.Navigate<CustomizeCreatedContentShareViewModel,
					CustomizeCreatedContentShareViewModel.Navigation>(new
																			CustomizeCreatedContentShareViewModel.Navigation(
																				_post,
																				null,
																				mobileShareDetails,
																				item
																					.PostSocContentId
																					.Value,
																				_targetNetwork,
																				false,
																				Nav.ViewModelFromType,
																				ChannelId,
																				CompanyPageId,
																				UserPicture,
																				Username));
			}

			return Task.CompletedTask;
		}
		
		private async Task DoShowCompanyPages()
		{
			// Waits for the chooser's result, which is null when the user leaves without picking.
			var companyPageChosen = await NavigationService.Instance.Navigate<CompanyPagesChooserViewModel, CompanyPagesChooserViewModel.Navigation, CompanyPageViewModel>(new CompanyPagesChooserViewModel.Navigation(TargetNetwork));

			if (companyPageChosen == null)
				return;

			// Uses the same Facebook conditions as InitializeSocialNetworkInfos. Picking an SDK
			// entry switches to the default flow and keeps the previously shown page details.
			if (companyPageChosen.Type == CompanyPageEntryType.Sdk &&
				TargetNetwork == DataObject.SocialNetwork.SocialNetworkNameSdo.facebook &&
				(MobileCommonEltariaApp.Instance.CurrentCompanyParameters.IsFacebookShareMode2018 ||
				 !MobileCommonEltariaApp.Instance.CurrentCompanyParameters.IsFacebookCompanyPagePermissionGranted))
			{
				ShouldShowFacebookDefault = true;
				return;
			}

			// Turning the default flow off sends later description taps past the Facebook branch
			// to the CMS or customize path.
			ShouldShowFacebookDefault = false;
			UserPicture               = companyPageChosen.CompanyPage.AccountPictureUrl;
			Username                  = companyPageChosen.CompanyPage.Text;
			CompanyPageId             = companyPageChosen.CompanyPage.Id;
		}
		#endregion Command Implementations
	}
}
