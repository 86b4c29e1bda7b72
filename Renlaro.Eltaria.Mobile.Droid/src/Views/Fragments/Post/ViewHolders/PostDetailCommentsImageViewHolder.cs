/*
 * Comment row for a comment with images and upload progress. Besides the shared views, the
 * constructor finds the image grid, the progress bar and its label, the edited label and the
 * separator. InitBase routes a tap on the grid to ImageClickEvent and a long press on it to the
 * base long-click path. Bind runs the base binding, subscribes this class's own property handler,
 * shows the grid in comment mode when the comment has images, and shows the progress views while
 * an upload runs; the handler then keeps the percentage and visibility current. OnRecycled undoes
 * both subscriptions and calls the grid's own recycle hook.
 */
using System;
using System.ComponentModel;
using System.Linq;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using AndroidX.RecyclerView.Widget;
using Renlaro.Eltaria.Mobile.Droid.Bindings.ImageView;
using Renlaro.Eltaria.Mobile.Droid.Views.Controls.Image;
using Renlaro.Eltaria.Mobile.Droid.Views.Controls.Reactions;
using Eltaria.Mobile.Core.ViewModels.SubViewModels.Comments;
using Eltaria.Mobile.Core.ViewModels.Upload;
using Eltaria.Mobile.EmbeddedResources;
using Eltaria.Mobile.Theme;
using Eltaria.Mobile.Common.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Helpers;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Post.ViewHolders
{
    public class PostDetailCommentsImageViewHolder : BasePostDetailCommentViewHolder
    {
        /// <summary>
        /// Raised with the bound view model when the image grid is tapped.
        /// </summary>
        public EventHandler<CommentViewModel> ImageClickEvent;

        private ShowMoreImageGridLayoutView _imageMore;
        private TextView _progressValue;
        private ProgressBar _progressBarUpload;

        public PostDetailCommentsImageViewHolder(View itemView) : base(itemView)
        {
            _rootLayout = itemView.FindViewById<ConstraintLayout>(Resource.Id.comment_root);
            _userImageView = itemView.FindViewById<CircleImageView>(Resource.Id.user_image);
            if (_userImageView != null)
            {
                _userImageBinder = new UserRoundedUrlImageViewTargetBinding(_userImageView);
            }
            _userNameView = itemView.FindViewById<TextView>(Resource.Id.user_name);
            _timeView = itemView.FindViewById<TextView>(Resource.Id.comment_time);
            _commentTextView = itemView.FindViewById<TextView>(Resource.Id.comment_text);
            _reactionsView = itemView.FindViewById<ReactionsView>(Resource.Id.reactions);
            _progressBarUpload = itemView.FindViewById<ProgressBar>(Resource.Id.progress_bar_upload);
            _progressValue = itemView.FindViewById<TextView>(Resource.Id.progress_value);
            _imageMore = itemView.FindViewById<ShowMoreImageGridLayoutView>(Resource.Id.image_more);
            _editedTextView = itemView.FindViewById<TextView>(Resource.Id.edited_text);
            _separatorTextView = itemView.FindViewById<TextView>(Resource.Id.separator_text);

            InitBase();
        }

        protected override void InitBase()
        {
            base.InitBase();
            if (_imageMore != null)
            {
                _imageMore.LongClickDone -= LongClickOnImageMore;
                _imageMore.LongClickDone += LongClickOnImageMore;

                _imageMore.ClickDone -= ClickOnImageMore;
                _imageMore.ClickDone += ClickOnImageMore;
            }
        }

        private void ClickOnImageMore(object sender, EventArgs e)
        {
            if (ImageClickEvent != null && _viewModel != null)
            {
                ImageClickEvent.Invoke(this, _viewModel);
            }
        }

        /// <summary>
        /// A long press inside the image grid ends in the same LongClickEvent as a long press on
        /// the row.
        /// </summary>
        private void LongClickOnImageMore(object sender, EventArgs e)
        {
            OnLongClick(this, new View.LongClickEventArgs(true));
        }

        public override void Bind(CommentViewModel viewModel)
        {
            base.Bind(viewModel);

            if (_viewModel != null)
            {
                // This is a second subscription next to the base class's. It adds this class's
                // private handler, which tracks upload progress, and OnRecycled removes it.
                _viewModel.PropertyChanged += PropertyChanged;
            }

            BindMultiImages();
            BindProgress(viewModel);
        }

        /// <summary>
        /// Shows the bar and its label with the current percentage while the comment is uploading.
        /// For example, 42 sets the progress to 42 and the text to "42%". Hiding is handled by the
        /// IsUploading change handler.
        /// </summary>
        private void BindProgress(CommentViewModel comment)
        {
            if (comment.IsUploading && _progressBarUpload != null && _progressValue != null)
            {
                _progressBarUpload.Visibility = ViewStates.Visible;
                _progressValue.Visibility = ViewStates.Visible;
                _progressBarUpload.Progress = comment.ProgressPercentage;
                _progressValue.Text = comment.ProgressPercentage + "%";
            }
        }

        /// <summary>
        /// Sets comment display mode on the grid first. It then shows the grid with the comment's
        /// images when Images, passed through Safe(), has any entry, and hides it with Gone
        /// otherwise.
        /// </summary>
        private void BindMultiImages()
        {
            if (_imageMore != null && _viewModel != null)
            {
                _imageMore.DisplayMode = Views.Controls.Image.ShowMoreImageGridLayoutView.DisplayModeType.Comment;
                if (_viewModel.Images.Safe().Any())
                {
                    _imageMore.Visibility = ViewStates.Visible;
                    _imageMore.BindUploadImageMedias(_viewModel.Images);
                }
                else
                {
                    _imageMore.Visibility = ViewStates.Gone;
                }
            }
        }

        /// <summary>
        /// Does nothing unless both progress views exist. A ProgressPercentage change restyles the
        /// label and writes the value to both the bar and the label. An IsUploading change shows
        /// both views while it is true and hides them with Gone when it is false.
        /// </summary>
        private void PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (_viewModel != null && _progressBarUpload != null && _progressValue != null)
            {
                if (e.PropertyName == nameof(CommentViewModel.ProgressPercentage))
                {
                    _progressValue.FormatViewTextProgressBar(TypefaceStyle.Normal, 15f);

                    _progressBarUpload.Progress = _viewModel.ProgressPercentage;
                    _progressValue.Text = _viewModel.ProgressPercentage + "%";
                }

                if (e.PropertyName == nameof(CommentViewModel.IsUploading))
                {
                    if (_viewModel.IsUploading)
                    {
                        _progressBarUpload.Visibility = ViewStates.Visible;
                        _progressValue.Visibility = ViewStates.Visible;
                    }
                    else
                    {
                        _progressBarUpload.Visibility = ViewStates.Gone;
                        _progressValue.Visibility = ViewStates.Gone;
                    }
                }
            }
        }

        /// <summary>
        /// The base unsubscription runs first, while _viewModel still points at the old comment.
        /// Then this class's handler is removed and the image grid is told the row was recycled.
        /// </summary>
        public override void OnRecycled()
        {
            base.OnRecycled();

            if (_viewModel != null)
            {
                _viewModel.PropertyChanged -= PropertyChanged;
            }

            _imageMore?.OnViewRecycled();
        }
    }
}
