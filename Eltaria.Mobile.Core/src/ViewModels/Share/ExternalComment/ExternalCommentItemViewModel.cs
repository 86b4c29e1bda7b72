/*
 * Turns one external comment data object, plus the id of the comment it replies to, into bindable
 * display state. The text, actor, date, image and count fields raise change notifications through
 * SetProperty, while SubComments, Id, Key, SubCommentsParentId and CommentSdo are plain
 * auto-properties that notify nothing. The details screen uses one item as its parent row, inserts
 * each new reply into its SubComments and increments TotalFirstLevelSubComments, and that setter
 * refreshes the replies label and flag.
 */
using System.Collections.Generic;
using MvvmCross.ViewModels;
using Eltaria.DataObject.Media;
using Eltaria.DataObject.SocialNetwork.Comment;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Core.ViewModels.Upload;
using Eltaria.Mobile.EmbeddedResources;


namespace Eltaria.Mobile.Core.ViewModels.Share.ExternalComment
{
    public class ExternalCommentItemViewModel : MvxViewModel
    {
        #region properties as bindings for the UI

        /// <summary>
        /// A plain list, so inserting into it notifies no binding; the visible reply count and
        /// HasReplies come from TotalFirstLevelSubComments instead.
        /// </summary>
        public List<ExternalCommentItemViewModel> SubComments { get; set; }
        /// <summary>
        /// The details screen's delete request sends this value as the parent comment id.
        /// </summary>
        public string SubCommentsParentId { get; set; }
        /// <summary>
        /// Id and Key are both copied from the data object, and reply and delete requests send
        /// both.
        /// </summary>
        public string Id { get; set; }
        public string Key { get; set; }
        /// <summary>
        /// The source object is kept alongside the copied display fields; later changes to those
        /// fields are not written back to it.
        /// </summary>
        public ExternalCommentSdo CommentSdo { get; set; }

        private string _actorProfilePicture;
        public string ActorProfilePicture
        {
            get { return _actorProfilePicture; }
            set { SetProperty(ref _actorProfilePicture, value); }
        }

        private string _actorDisplayName;
        public string ActorDisplayName
        {
            get { return _actorDisplayName; }
            set { SetProperty(ref _actorDisplayName, value); }
        }

        private string _actorJobName;
        public string ActorJobName
        {
            get { return _actorJobName; }
            set { SetProperty(ref _actorJobName, value); }
        }

        private string _commentText;
        public string CommentText
        {
            get { return _commentText; }
            set { SetProperty(ref _commentText, value); }
        }

        private string _displayDate;
        public string DisplayDate
        {
            get { return _displayDate; }
            set { SetProperty(ref _displayDate, value); }
        }

        private bool _isAuthor;
        public bool IsAuthor
        {
            get { return _isAuthor; }
            set { SetProperty(ref _isAuthor, value); }
        }

        private int _totalFirstLevelSubComments;
        public int TotalFirstLevelSubComments
        {
            get { return _totalFirstLevelSubComments; }
            // HasReplies and TxtSeeRepliesLabel are computed from this value, so they are raised
            // here to refresh bindings. For example, 3 makes the label "<TxtSeeRepliesLabel> (3)"
            // and HasReplies true.
            set
            {
                SetProperty(ref _totalFirstLevelSubComments, value);
                RaisePropertyChanged(() => HasReplies);
                RaisePropertyChanged(() => TxtSeeRepliesLabel);
            }
        }

        private string _imageUrl;
        public string ImageUrl
        {
            get { return _imageUrl; }
            set { SetProperty(ref _imageUrl, value); }
        }

        private List<UploadImageViewModel> _images;
        public List<UploadImageViewModel> Images
        {
            get { return _images; }
            set { SetProperty(ref _images, value); }
        }
        #endregion

        #region helpers
        /// <summary>
        /// This is true only when the item was built with a non-empty parentId. Top-level comments
        /// are built with null.
        /// </summary>
        public bool IsSubComment => SubCommentsParentId.IsNotNullOrEmpty();

        public string TxtAnswerLabel => EmbeddedResources.Share.TxtAnswerLabel;

        public string TxtAuthorLabel => EmbeddedResources.Share.TxtAuthorLabel;

        public string TxtSeeRepliesLabel => EmbeddedResources.Share.TxtSeeRepliesLabel + $" ({TotalFirstLevelSubComments})";
        /// <summary>
        /// A count of zero or below gives false.
        /// </summary>
        public bool HasReplies => TotalFirstLevelSubComments > 0;
        #endregion

        /// <summary>
        /// This leaves SubComments null. Only the mapping constructor creates the list.
        /// </summary>
        public ExternalCommentItemViewModel()
        {
        }


        public ExternalCommentItemViewModel(ExternalCommentSdo comment, string parentId)
        {
            SubComments = new List<ExternalCommentItemViewModel>();

            CommentSdo = comment;
            Id = comment.Id;
            Key = comment.Key;
            ActorDisplayName = comment.Actor?.DisplayName;
            ActorJobName = comment.Actor?.Headline;
            // With no actor, the picture becomes an empty string, while the name and job become
            // null.
            ActorProfilePicture = comment.Actor?.ProfilePicture ?? string.Empty;
            CommentText = comment.Text;
            // The relative date text is computed once here, so it does not advance while the item
            // stays on screen.
            DisplayDate = comment.CreatedDateTime.TimeAgoLocal();
            IsAuthor = comment.IsAuthor;
            // Going through the property setter also raises HasReplies and TxtSeeRepliesLabel
            // during construction.
            TotalFirstLevelSubComments = comment.TotalFirstLevelSubComments;
            // Storing parentId here decides IsSubComment.
            SubCommentsParentId = parentId;
            ImageUrl = comment.ImageUrl;


            // Without an image URL, Images stays null rather than empty.
            if (!string.IsNullOrEmpty(ImageUrl))
            {
                // The image list holds a single entry built from ImageUrl with the SharedLarge
                // style.
                Images = new List<UploadImageViewModel>() { new UploadImageViewModel(null, ImageUrl, MediaStyleSdo.SharedLarge) };
            }
        }

    }
}
