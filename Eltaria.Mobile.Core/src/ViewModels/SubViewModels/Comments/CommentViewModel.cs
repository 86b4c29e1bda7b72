/*
 * Presents one post comment for binding. The constructor copies the comment data into properties
 * and builds a shortened and full text pair, the reactions view model and one image view model per
 * media. It also decides whether the current user may delete the comment. Commands hand work to
 * other objects: deletion to the parent's command, reactions to the reactions view model, and
 * profile navigation to the profile service or, on iOS, the post-detail parent. Toggling flips the
 * text expansion and its button label.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Core.CrossPlugins.Files;
using Eltaria.Mobile.Core.Extensions;
using Eltaria.Mobile.Core.Services.Users;
using Eltaria.Mobile.Core.ViewModels.Base;
using Eltaria.Mobile.Core.ViewModels.Upload;
using Eltaria.Mobile.Core.ViewModels.SubViewModels.User;
using Eltaria.Mobile.EmbeddedResources;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Common.Services;
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using Eltaria.DataObject.Media;
using Eltaria.DataObject.Post;
using Eltaria.DataObject.Post.Detail;
using Eltaria.Mobile.Core.ViewModels.PostDetailViewModels;
using Eltaria.Mobile.Core.ViewModels.SubViewModels.Reactions;

namespace Eltaria.Mobile.Core.ViewModels.SubViewModels.Comments
{
    public class CommentViewModel : BaseViewModel
    {
        #region Commands

        /// <summary>
        /// Each command property builds a new command instance on every read, so two reads do not
        /// return the same object.
        /// </summary>
        public IMvxAsyncCommand<PostAndCommentReactionTypeSdo> UpdateReactionCommand => new MvxAsyncCommand<PostAndCommentReactionTypeSdo>(UpdateReaction);

        public IMvxAsyncCommand ShowUserDetailCommand => new MvxAsyncCommand(DoShowUserDetailCommand);

        public IMvxAsyncCommand<Guid?> ShowMentionUserDetailCommand => new MvxAsyncCommand<Guid?>(DoShowMentionUserDetailCommand);

        public IMvxAsyncCommand DeletePostCommentCommand => new MvxAsyncCommand(DoDeletePostComment);

        public IMvxCommand ToggleCommentCommand => new MvxCommand(DoToggleComment);

        #endregion

        #region Computed Properties

        public string CreatedAtLabel => CreatedAt.TimeAgoLocal();

        public string DefaultEditCommentText => EmbeddedResources.Comments.TxtEditImageHintLabel;

        public string MessageFileMimeType => FileInfos?.MimeType;

        public string MessageFilename => FileInfos?.Filename;

        /// <summary>
        /// True only when the text is null or empty and the comment has images. In that case
        /// CommentEditLabel shows the edit hint instead of the empty message.
        /// </summary>
        public bool ShouldUseDefaultForEdit => string.IsNullOrEmpty(Message) && ContainsImage;

        public string CommentEditLabel => !ShouldUseDefaultForEdit 
            ? Message 
            : DefaultEditCommentText;

        #endregion

        #region Properties

        private bool _isCommentLoading;
        public bool IsCommentLoading
        {
            get => _isCommentLoading;
            set { SetProperty(ref _isCommentLoading, value); }
        }

        private bool _isCommentEdited;
        public bool IsCommentEdited
        {
            get => _isCommentEdited;
            set { SetProperty(ref _isCommentEdited, value); }
        }

        private bool _isUploading;
        public bool IsUploading
        {
            get => _isUploading;
            set { SetProperty(ref _isUploading, value); }
        }

        private string _message;
        public string Message
        {
            get => _message;
            set { SetProperty(ref _message, value); }
        }

        private int _progressPercentage;
        public int ProgressPercentage
        {
            get => _progressPercentage;
            set { SetProperty(ref _progressPercentage, value); }
        }

        private string _toggleCommentLabel;
        public string ToggleCommentLabel
        {
            get => _toggleCommentLabel;
            set { SetProperty(ref _toggleCommentLabel, value); }
        }

        private EltariaPostDetailCommentSdo _commentPost;
        public EltariaPostDetailCommentSdo CommentPost
        {
            get => _commentPost;
            set { SetProperty(ref _commentPost, value); }
        }

        private IDeletePostCommentViewModel _parent;
        public IDeletePostCommentViewModel Parent
        {
            get => _parent;
            set { SetProperty(ref _parent, value); }
        }

        private bool _canUserDeleteComment;
        public bool CanUserDeleteComment
        {
            get => _canUserDeleteComment;
            set { SetProperty(ref _canUserDeleteComment, value); }
        }

        private ExpandCommentViewModel _expandCommentViewModel;
        public ExpandCommentViewModel ExpandCommentViewModel
        {
            get => _expandCommentViewModel;
            set { SetProperty(ref _expandCommentViewModel, value); }
        }

        private UserImageViewModel _userImageViewModel;
        public UserImageViewModel UserImageViewModel
        {
            get => _userImageViewModel;
            set { SetProperty(ref _userImageViewModel, value); }
        }

        private string _creatorDisplayName;
        public string CreatorDisplayName
        {
            get => _creatorDisplayName;
            set { SetProperty(ref _creatorDisplayName, value); }
        }

        private Guid _creatorId;
        public Guid CreatorId
        {
            get => _creatorId;
            set { SetProperty(ref _creatorId, value); }
        }

        private DateTime _createdAt;
        public DateTime CreatedAt
        {
            get => _createdAt;
            set { SetProperty(ref _createdAt, value); }
        }

        private ReactionsViewModel _reactions;
        public ReactionsViewModel Reactions
        {
            get => _reactions;
            set { SetProperty(ref _reactions, value); }
        }

        private bool _containsImage;
        public bool ContainsImage
        {
            get => _containsImage;
            set { SetProperty(ref _containsImage, value); }
        }

        private List<UploadImageViewModel> _images;
        public List<UploadImageViewModel> Images
        {
            get => _images;
            set { SetProperty(ref _images, value); }
        }

        /// <summary>
        /// Yields null when Images is null or empty.
        /// </summary>
        public object FirstImage
        {
            get { return Images?.FirstOrDefault()?.Image; }
        }

        private bool _containsFile;
        public bool ContainsFile
        {
            get => _containsFile;
            set { SetProperty(ref _containsFile, value); }
        }

        private FileInfos _fileInfos;
        public FileInfos FileInfos
        {
            get => _fileInfos;
            set { SetProperty(ref _fileInfos, value); }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// A null comment makes the constructor return at once, leaving every property at its
        /// default, including a null Images list and a false ContainsImage.
        /// </summary>
        public CommentViewModel(EltariaPostDetailCommentSdo comment, IDeletePostCommentViewModel parent)
        {
            if (comment == null) return;

            CommentPost = comment;
            Message = comment.Text;
            ToggleCommentLabel = LiveStrings.TxtShowMoreBtn;
            // The collapsed text is the comment cut by Truncate(250, true). The pair starts
            // collapsed, matching the show-more label set above. Null text gives null for both
            // strings.
            ExpandCommentViewModel = new ExpandCommentViewModel(comment.Text, comment.Text?.Truncate(250, true), false);
            Parent = parent;
            // Deletion is allowed for admins and for the comment's author, judged by comparing
            // AuthorId with the current user's id.
            CanUserDeleteComment = EltariaApp.Instance.CurrentUserProfile.IsAdmin ||
                                   CommentPost.AuthorId == EltariaApp.Instance.CurrentUserProfile.User.Id;
            UserImageViewModel = new UserImageViewModel(comment.AuthorId);
            CreatorDisplayName = comment.AuthorName;
            CreatorId = comment.AuthorId;
            // The creation date is stored in local time; CreatedAtLabel builds its relative-time
            // text from this value.
            CreatedAt = comment.CreationDate.ToLocalTime();
            IsCommentEdited = comment.IsEdited;

            // Reactions always start with an empty collection. The collection is replaced only
            // when the comment carries at least one reaction.
            Reactions = new ReactionsViewModel
            {
                Parent = this,
                MyReactionType = comment.MyReaction,
                AllReactions = new MvxObservableCollection<ReactionViewModel>()
            };
            if (comment.Reactions != null && comment.Reactions.Any())
            {
                Reactions.AllReactions = new MvxObservableCollection<ReactionViewModel>(comment.Reactions.ToViewModels());
            }

            Images = new List<UploadImageViewModel>();

            if (comment.Medias != null && comment.Medias.Any())
            {
                Images = new List<UploadImageViewModel>();

                // Each media becomes an UploadImageViewModel that keeps the media id and short id.
                // Its OpenAsync call is not awaited.
                foreach (var image in comment.Medias)
                {
                    var vm = new UploadImageViewModel(image.Short, image.ContentType, image.Height, image.Width);
                    vm.MediaDescription.MediaId = image.Id;
                    vm.ShortId = image.Short;
                    Images.Add(vm);
                    vm.OpenAsync();
                }
                // Set only when at least one media was present; otherwise it keeps its default of
                // false.
                ContainsImage = true;
            }

            IsUploading = false;
            ProgressPercentage = 0;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Does nothing while the user detail page is disabled. On iOS, when the parent is a
        /// PostDetailV2CommentsViewModel, navigation goes through the parent's command; in every
        /// other case it goes through UserProfileService.
        /// </summary>
        private async Task DoShowUserDetailCommand()
        {
            if (!EltariaApp.Instance.CurrentCompanyParameters.IsUserDetailPageEnabled)
            {
                return;
            }

            if (EltariaApp.Instance.CurrentDevice.IsIos && Parent is PostDetailV2CommentsViewModel vm)
            {
                await vm.ShowUserDetailCommand.ExecuteAsync(CommentPost.AuthorId);
            }
            else
            {
                await UserProfileService.Instance.ShowUserProfile(CommentPost.AuthorId);
            }
        }

        private Task DoShowMentionUserDetailCommand(Guid? userId)
        {
            return UserProfileService.Instance.ShowUserProfile(userId);
        }

        /// <summary>
        /// Passes this comment view model to the parent's delete command, so the parent decides how
        /// the comment is removed.
        /// </summary>
        private Task DoDeletePostComment()
        {
            return Parent.DeletePostCommentCommand.ExecuteAsync(this);
        }

        private void DoToggleComment()
        {
            ExpandCommentViewModel.IsExpanded = !ExpandCommentViewModel.IsExpanded;
            ToggleCommentLabel = ExpandCommentViewModel.IsExpanded ? LiveStrings.TxtShowLessBtn : LiveStrings.TxtShowMoreBtn;
            // The property change is raised for the nested view model as a whole, so bindings to
            // its texts and its IsExpanded refresh together.
            RaisePropertyChanged(() => ExpandCommentViewModel);
        }

        /// <summary>
        /// Any exception from the reaction update is logged and not rethrown, so the command ends
        /// normally.
        /// </summary>
        private async Task UpdateReaction(PostAndCommentReactionTypeSdo type)
        {
            try
            {
                await Reactions.UpdateReactionCommand.ExecuteAsync(type);
            }
            catch (Exception e)
            {
                AppLogger.Instance.TrackException(e);
            }
        }

        #endregion
    }
}
