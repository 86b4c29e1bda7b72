/*
 * Drives the social action buttons of one post: reactions, comments, share and an action sheet.
 * The constructor and UpdatePostDatas both call InitButtons, which reads PostMoblock.Post and
 * app-wide state on EltariaApp.Instance to set visibility flags and counters and to build a
 * ReactionsViewModel. The five commands navigate to share, comment or action sheet views, or
 * change the user's reaction through Reactions. InitButtons is async void and may await a privacy
 * setting partway, so ShouldShowActionBtn can be set after the caller has returned.
 */
using MvvmCross.Commands;
using Eltaria.DataObject.Post;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.Extensions;
using Eltaria.Mobile.Core.Services.Context;
using Eltaria.Mobile.Core.Services.Navigation;
using Eltaria.Mobile.Core.Services.Posts;
using Eltaria.Mobile.Core.Services.Tracking;
using Eltaria.Mobile.Core.ViewModels.Base;
using Eltaria.Mobile.Core.ViewModels.Bookmarks;
using Eltaria.Mobile.Core.ViewModels.Chat;
using Eltaria.Mobile.Core.ViewModels.Home;
using Eltaria.Mobile.Core.ViewModels.Home.MoblockViewModels;
using Eltaria.Mobile.Core.ViewModels.PostDetailViewers;
using Eltaria.Mobile.Core.ViewModels.PostDetailViewModels.PostV2;
using Eltaria.Mobile.Core.ViewModels.Share.SubViewModels;
using Eltaria.Mobile.Core.ViewModels.SubViewModels.Reactions;
using Eltaria.Mobile.EmbeddedResources;
using Eltaria.DataObject;
using Eltaria.DataObject.Post;
using Eltaria.DataObject.PrivacySettings;
using System;
using System.Linq;
using System.Threading.Tasks;

using MvvmCross.ViewModels;

namespace Eltaria.Mobile.Core.ViewModels.SubViewModels.Wall
{
	public class SocialActionButtonsViewModel : BaseViewModel
	{
		#region Backing fields
		Guid? _channelId;
		bool _actionsEnabled;
		PostMoblockViewModel _postMoblock;
		string _commentsNumberLabel;
		bool _shouldShowCommentsNumber;
		int _commentsNumber;
		int _likeNumber;
		bool _shouldShowLikeButton;
		bool _shouldShowShareButton;
		bool _shouldShowCommentButton;
		bool _postHasSocialActions;
		bool _hasScheduledShare;
		bool _isShareLoading;
		bool _shouldShowActionBtn;
		ReactionsViewModel _reactions;
		#endregion

		/// <summary>
		/// Set once in the constructor and passed on to the share chooser and action sheet
		/// navigation.
		/// </summary>
		readonly Type _viewModelFromType;

		/// <summary>
		/// Each of these getters builds a new command every time it is read.
		/// </summary>
		public IMvxAsyncCommand ShowShareLinkCommand => new MvxAsyncCommand(DoShowShareLink);
		public IMvxAsyncCommand ShowShareDialogCommand => new MvxAsyncCommand(DoShowShareDialog);
		public IMvxAsyncCommand ShowPostCommentCommand => new MvxAsyncCommand(DoShowPostComment);
		public IMvxAsyncCommand LikeUnlikeCommand => new MvxAsyncCommand(DoLikeUnlike);
		public IMvxAsyncCommand ShowMoblockActionSheetCommand => new MvxAsyncCommand(DoShowMoblockActionSheet);

		/// <summary>
		/// With wall V2 enabled, 3 comments gives "3"; otherwise it gives "3 " followed by
		/// CommentsNumberLabel.
		/// </summary>
		public string CommentsNumberLabelFullString => EltariaApp.Instance.IsWallV2Enabled ? CommentsNumber + "" : CommentsNumber + " " + CommentsNumberLabel;
		/// <summary>
		/// The CommentsNumber and LikeNumber setters raise change notifications for this computed
		/// value.
		/// </summary>
		public bool HasLikesOrComments => ShouldShowCommentsNumber || (Reactions != null && Reactions.ShouldShowReactionView);
		public string CommentsNumberLabelDetailFullString => CommentsNumber + "";

		#region P
		public Guid? ChannelId { get => _channelId; set => SetProperty(ref _channelId, value); }
		public bool ActionsEnabled { get => _actionsEnabled; set => SetProperty(ref _actionsEnabled, value); }
		public PostMoblockViewModel PostMoblock { get => _postMoblock; set => SetProperty(ref _postMoblock, value); }
		/// <summary>
		/// Null when PostMoblock or its Post is null.
		/// </summary>
		public TileShareButtonInfosSdo ButtonInfos => PostMoblock?.Post?.ShareButtonInfos;
		public string CommentsNumberLabel { get => _commentsNumberLabel; set => SetProperty(ref _commentsNumberLabel, value); }
		public bool ShouldShowCommentsNumber { get => _shouldShowCommentsNumber; set => SetProperty(ref _shouldShowCommentsNumber, value); }
		public int CommentsNumber
		{
			get => _commentsNumber;
		// The computed label and visibility properties have no setters, so this setter raises
		// their change notifications itself.
		private set
			{
				SetProperty(ref _commentsNumber, value);
				RaisePropertyChanged(() => ShouldShowCommentsNumber);
				RaisePropertyChanged(() => HasLikesOrComments);
				RaisePropertyChanged(() => CommentsNumberLabelFullString);
				RaisePropertyChanged(() => CommentsNumberLabelDetailFullString);
			}
		}
		public int LikeNumber { get => _likeNumber; set { SetProperty(ref _likeNumber, value); RaisePropertyChanged(() => HasLikesOrComments); } }
		public bool ShouldShowLikeButton { get => _shouldShowLikeButton; private set => SetProperty(ref _shouldShowLikeButton, value); }
		public bool ShouldShowShareButton { get => _shouldShowShareButton; private set => SetProperty(ref _shouldShowShareButton, value); }
		public bool ShouldShowCommentButton { get => _shouldShowCommentButton; private set => SetProperty(ref _shouldShowCommentButton, value); }
		public bool PostHasSocialActions { get => _postHasSocialActions; set => SetProperty(ref _postHasSocialActions, value); }
		public bool HasScheduledShare { get => _hasScheduledShare; private set => SetProperty(ref _hasScheduledShare, value); }
		public bool IsShareLoading { get => _isShareLoading; set => SetProperty(ref _isShareLoading, value); }
		public bool ShouldShowActionBtn { get => _shouldShowActionBtn; set => SetProperty(ref _shouldShowActionBtn, value); }
		public ReactionsViewModel Reactions { get => _reactions; set => SetProperty(ref _reactions, value); }
		#endregion

		/// <summary>
		/// Its concrete type decides whether the withdraw, delete-for-everyone and edit actions can
		/// appear; it is also passed to the action sheet.
		/// </summary>
		readonly IRaiseBookmarkChangedViewModel _parentVm;
		public SocialActionButtonsViewModel(PostMoblockViewModel post, Type viewModelFromType, Guid? currentChannelId, IRaiseBookmarkChangedViewModel parent)
		{
			_viewModelFromType = viewModelFromType;
			PostMoblock = post;
			ChannelId = currentChannelId;
			_parentVm = parent;
			// Not awaited, so the constructor can return before InitButtons has finished.
			InitButtons();
		}

		async void InitButtons()
		{
			try
			{
				// With no post, nothing is changed: on first construction the flags stay false and
				// Reactions stays null.
				if (PostMoblock != null && PostMoblock.Post != null)
				{
					// Reactions is replaced on every call and starts with an empty collection, so
					// AllReactions is never null.
					Reactions = new ReactionsViewModel()
					{
						ParentPost = PostMoblock,
						MyReactionType = PostMoblock.Post.MyReaction,
						AllReactions = new MvxObservableCollection<ReactionViewModel>()
					};

					if (PostMoblock.Post.ReactionsCountPerType != null && PostMoblock.Post.ReactionsCountPerType.Any())
					{
						Reactions.AllReactions = new MvxObservableCollection<ReactionViewModel>(PostMoblock.Post.ReactionsCountPerType.ToViewModel());
                    }

                    // Likes only count when wall V2 is off; on V2, a post that allows likes but no
                    // sharing or comments gives false.
                    ActionsEnabled = ((!EltariaApp.Instance.IsWallV2Enabled
    && PostMoblock.Post.CanHaveLikes)
    || PostMoblock.Post.IsShareable || PostMoblock.Post.CanHaveComments);
					ShouldShowShareButton = PostMoblock.Post.IsShareable;
					ShouldShowLikeButton = PostMoblock.Post.CanHaveLikes;
					ShouldShowCommentButton = PostMoblock.Post.CanHaveComments;
					ShouldShowCommentsNumber = PostMoblock.Post.CommentNumber > 0 && PostMoblock.Post.CanHaveComments;
					CommentsNumber = PostMoblock.Post.CommentNumber;
					// On wall V2 under Android the label is the bare count; otherwise it is the
					// singular text for 0 or 1 comment and the plural text for 2 or more.
					if (EltariaApp.Instance.IsWallV2Enabled && EltariaApp.Instance.CurrentDevice.IsDroid)
						CommentsNumberLabel = PostMoblock.Post.CommentNumber + "";
					else
						CommentsNumberLabel = (PostMoblock.Post.CommentNumber <= 1 ? ShareControl.TxtCommentNumber : ShareControl.TxtCommentNumberPlural);
					PostHasSocialActions = PostMoblock.Post.HasSocialAction;
					// True if any entry of WallIsScheduledOn has a non-null Value; a null
					// collection gives false.
					HasScheduledShare = PostMoblock.Post.WallIsScheduledOn?.Any(s => s.Value != null) ?? false;

					if (Reactions != null)
					{
						// Copying the reaction total through the LikeNumber setter also refreshes
						// HasLikesOrComments.
						LikeNumber = Reactions.ReactionNumber;
					}

					var shouldShowBookmarkButton = PostMoblock.BookmarkInfos?.CanBeBookmarked ?? false;
					// Reporting needs the company setting and a post that was not created by the
					// current user.
					var shouldShowReportButton = (EltariaApp.Instance.CurrentCompanyParameters?.ReportContentEnabled ?? false)
						&& (PostMoblock.Post?.PostSocCreatorId != EltariaApp.Instance.CurrentUserProfile?.User?.Id);
					// Blocking additionally needs IsUsc() to return true for the post.
					var shouldShowBlockButton = ((EltariaApp.Instance.CurrentCompanyParameters?.BlockUserEnabled ?? false)
						&& (PostMoblock.Post?.PostSocCreatorId != EltariaApp.Instance.CurrentUserProfile?.User?.Id)
						&& PostMoblock.Post?.IsUsc() == true);
					// Requires company parameters with chat enabled and a post whose PostSocType
					// is set and is not Chat.
					var shouldShowDeleteButton = (EltariaApp.Instance.CurrentCompanyParameters != null && (EltariaApp.Instance.CurrentCompanyParameters?.IsChatEnabled ?? false) && PostMoblock.Post.PostSocType != null && PostMoblock.Post.PostSocType != PostSocTypeSdo.Chat);

					bool shouldShowModerateButton = false;
					// The privacy setting is fetched only for posts whose state passes
					// IsUgcListArchive; this is the only await in InitButtons.
					if (PostMoblock.Post?.State?.IsUgcListArchive() == true)
					{
						shouldShowModerateButton = await ApplicationContextService.Instance.GetCompanyPrivacyBoolSetting(PrivacySettingNameSdo.RuleEngineOnCreatePostEnabled);
					}

					// Withdrawal needs moderation to be on, a PostDetailV2ViewModel parent, and a
					// user who is the post's creator or an admin.
					bool shouldShoWithdrawFromModerationButton = shouldShowModerateButton && _parentVm is PostDetailV2ViewModel && (PostMoblock.Post?.PostSocCreatorId == EltariaApp.Instance.CurrentUserProfile?.User?.Id || EltariaApp.Instance.CurrentUserProfile?.IsAdmin == true);

					var shouldShowDeleteForEveryoneButton = PostMoblock.Post?.State?.IsUgcListDelete() == true && (PostMoblock.Post?.PostSocCreatorId == EltariaApp.Instance.CurrentUserProfile?.User?.Id || EltariaApp.Instance.CurrentUserProfile?.IsAdmin == true) && _parentVm is PostDetailV2ViewModel;
					var shouldShowEditButton = PostMoblock.Post?.State?.IsEditableByPostCreator() == true && _parentVm is PostDetailV2ViewModel && PostMoblock.Post.IsUsc() && (PostMoblock.Post?.PostSocCreatorId == EltariaApp.Instance.CurrentUserProfile?.User?.Id || EltariaApp.Instance.CurrentUserProfile?.IsAdmin == true);
					// If any one of the seven conditions holds, the action sheet button is shown.
					ShouldShowActionBtn = shouldShowBookmarkButton || shouldShowReportButton || shouldShowBlockButton || shouldShowDeleteButton || shouldShoWithdrawFromModerationButton || shouldShowDeleteForEveryoneButton || shouldShowEditButton;
				}
			}
			catch (Exception ex)
			{
				// Because InitButtons is async void, no caller can observe its failures, so they
				// are only logged here.
				AppLogger.Instance.TrackException(ex);
			}
		}

		public void UpdatePostDatas(PostMoblockViewModel post)
		{
			PostMoblock = post;
			// Runs the whole initialization again, replacing Reactions and recomputing every flag
			// for the new post.
			InitButtons();
		}

		Task DoShowShareLink()
		{
			// Completes without navigating when chat is disabled; CurrentCompanyParameters must be
			// set, since it is read without a null check.
			return !EltariaApp.Instance.CurrentCompanyParameters.IsChatEnabled ? Task.CompletedTask :
				NavigationService.Instance.Navigate<ChatShareLinkViewModel, ChatShareLinkViewModel.Navigation>(new ChatShareLinkViewModel.Navigation(PostMoblock.Post));
		}

		Task DoShowShareDialog()
		{
			return NavigationService.Instance.Navigate<SocialNetworkChooserViewModel, SocialNetworkChooserViewModel.Navigation>(new SocialNetworkChooserViewModel.Navigation(PostMoblock.Post, _viewModelFromType, ChannelId));
		}

		Task DoShowPostComment()
		{
			// Opens the post detail with comments shown on start, not editable and without channel
			// tracking; IsBusy follows the busy callback, and the view model's CancellationToken
			// is passed along.
			return PostDetailService.Instance.ShowDetail(PostDetailNavigation.Create(PostMoblock, new BookmarkViewModel(PostMoblock.Post), null, TrackingService.Instance.ChannelNavigationTracker, showCommentsOnStart: true), trackChannel: false, editable: false, isBusyNotifier: (isBusy) =>
			{
				IsBusy = isBusy;
			}, ct: CancellationToken);
		}

		async Task DoLikeUnlike()
		{
			if (Reactions != null)
			{
				// Passes null when the user already has a reaction and ThumbsUp otherwise;
				// ReactionsViewModel's UpdateReactionCommand decides what each argument does.
				if (Reactions.MyReactionType != null)
				{
					await Reactions.UpdateReactionCommand.ExecuteAsync(null);
				}
				else
				{
					await Reactions.UpdateReactionCommand.ExecuteAsync(PostAndCommentReactionTypeSdo.ThumbsUp);
				}
			}
		}

		Task DoShowMoblockActionSheet()
		{
			// Passes _channelId directly, which holds the same value that ChannelId returns.
			return NavigationService.Instance.Navigate<MoblockActionSheetViewModel, MoblockActionSheetViewModel.Navigation>(new MoblockActionSheetViewModel.Navigation(PostMoblock.Post, _viewModelFromType, _channelId, _parentVm));
		}
	}
}
