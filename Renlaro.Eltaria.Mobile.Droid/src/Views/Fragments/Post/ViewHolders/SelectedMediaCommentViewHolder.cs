/*
 * A removable thumbnail for an image picked to attach to a comment. The constructor rounds the
 * image, gives the remove button a circular background and points the clicks of both views at one
 * handler. Bind stores the upload view model and loads its image into the thumbnail. The handler
 * tells the two views apart by resource id and raises the remove or click listener passed in at
 * construction, with the stored view model.
 */
using System;
using Android.Content.Res;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Renlaro.Eltaria.Mobile.Droid.Bindings.ImageView;
using Eltaria.Mobile.Core.ViewModels.Upload;
using Renlaro.Eltaria.Mobile.Droid.Helpers;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Post.ViewHolders
{
    public class SelectedMediaCommentViewHolder : RecyclerView.ViewHolder
    {
        private EventHandler<UploadImageViewModel> _removeListener;
        private EventHandler<UploadImageViewModel> _clickListener;

        private UploadImageViewModel ViewModel;
        public SelectedMediaCommentViewHolder(View itemView, EventHandler<UploadImageViewModel> clickListener, EventHandler<UploadImageViewModel> removeListener) : base(itemView)
        {
            var image = itemView.FindViewById<ImageView>(Resource.Id.image_removable);
            if (image != null)
            {
                image.FormatViewImageRounded(16);

                image.Click -= OnClick;
                image.Click += OnClick;
            }

            var remove = itemView.FindViewById<ImageView>(Resource.Id.remove);
            if (remove != null)
            {
                // The circle uses a color from resources and falls back to black when the context
                // or its resources are null.
                remove.Background = (remove.Context?.Resources?.GetColor(Resource.Color.material_blue_grey_800, null) ?? Color.Black).GetCircleDrawable();
                remove.Click -= OnClick;
                remove.Click += OnClick;
            }

            _clickListener = clickListener;
            _removeListener = removeListener;
        }

        internal void Bind(UploadImageViewModel viewModel)
        {
            // A null view model is ignored, and the previously stored one stays.
            if (viewModel == null)
                return;

            ViewModel = viewModel;

            // The image is loaded only when Image is set and its ToString result is not blank.
            if (ViewModel.Image != null && !string.IsNullOrWhiteSpace(ViewModel.Image.ToString()))
            {
                BindImage();
            }
        }

        private void BindImage()
        {
            if (ViewModel == null)
                return;

            var imageView = ItemView.FindViewById<ImageView>(Resource.Id.image_removable);
            if (imageView != null)
            {
                // Each call creates a new binding and hands it the image to load into the view.
                var binding = new GalleryUrlImageViewTargetBinding(imageView);
                binding.SetValue(ViewModel.Image);
            }
        }

        public void OnClick(object sender, EventArgs e)
        {
            // Taps before the first Bind do nothing.
            if (ViewModel == null)
                return;

            var intId = (sender as View)?.Id;

            // Views are matched by id: the remove button raises the remove listener and the
            // thumbnail raises the click listener. Any other sender does nothing.
            if (intId == Resource.Id.remove)
            {
                _removeListener(this, ViewModel);
            }
            else if (intId == Resource.Id.image_removable)
            {
                _clickListener(this, ViewModel);
            }
        }
    }
}
