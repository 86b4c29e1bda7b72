/*
 * Comment row for a comment with an attached file. The constructor finds the shared and file views
 * and colors the file card and file name from the theme. It then calls InitBase, which adds a
 * click on the file card to the base wiring; that click raises DocClickEvent with the bound view
 * model. Bind fills the base views first. When the comment has FileInfos, it then shows the file
 * card with the file name and an icon chosen from the file extension.
 */
using System;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using AndroidX.CardView.Widget;
using AndroidX.ConstraintLayout.Widget;
using Renlaro.Eltaria.Mobile.Droid.Bindings.ImageView;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Views.Controls.Image;
using Renlaro.Eltaria.Mobile.Droid.Views.Controls.Reactions;
using Eltaria.Mobile.Core.ViewModels.SubViewModels.Comments;
using Eltaria.Mobile.Theme;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Post.ViewHolders
{
    public class PostDetailCommentsFileViewHolder : BasePostDetailCommentViewHolder
    {
        public EventHandler<CommentViewModel> DocClickEvent;
        private ImageView _fileImage;
        private CardView _fileContainer;
        private TextView _fileName;


        public PostDetailCommentsFileViewHolder(View itemView) : base(itemView)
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
            _fileContainer = itemView.FindViewById<CardView>(Resource.Id.file_container);
            _fileName = itemView.FindViewById<TextView>(Resource.Id.file_name);
            _fileImage = itemView.FindViewById<ImageView>(Resource.Id.file_image);

            _fileContainer?.SetCardBackgroundColor(ThemeService.Instance.ViewsBackgroundColor.ToAndroidColor());
            _fileName?.SetTextColor(ThemeService.Instance.ViewsForegroundColor.ToAndroidColor());

            InitBase();
        }

        /// <summary>
        /// The base runs first so the shared styling and handlers are in place. The file card is
        /// then wired with the same remove-then-add pattern.
        /// </summary>
        protected override void InitBase()
        {
            base.InitBase();
            if (_fileContainer != null)
            {
                _fileContainer.Click -= OnDocClick;
                _fileContainer.Click += OnDocClick;
            }
        }

        /// <summary>
        /// Does nothing until a listener is attached and Bind has stored a view model.
        /// </summary>
        public void OnDocClick(object sender, EventArgs e)
        {
            if (DocClickEvent != null && _viewModel != null)
            {
                DocClickEvent.Invoke(this, _viewModel);
            }
        }

        public override void Bind(CommentViewModel viewModel)
        {
            base.Bind(viewModel);
            if (viewModel.FileInfos != null)
            {
                if (_fileContainer != null)
                {
                    _fileContainer.Visibility = ViewStates.Visible;
                }

                BindName(viewModel.FileInfos.Filename);
                BindFileImage(viewModel);
            }
        }

        private void BindName(string fileName)
        {
            if (_fileName != null)
            {
                _fileName.Text = fileName;
            }
        }

        private void BindFileImage(CommentViewModel commentViewModel)
        {
            if (_fileImage != null)
            {
                // The extension is mapped to a drawable id. When FileInfos or its Extension is
                // null, the id falls back to int.MinValue.
                var imageId = commentViewModel.FileInfos?.Extension?.ExtensionToResourceId() ?? int.MinValue;
                _fileImage.SetImageResource(imageId);
            }
        }
    }
}
