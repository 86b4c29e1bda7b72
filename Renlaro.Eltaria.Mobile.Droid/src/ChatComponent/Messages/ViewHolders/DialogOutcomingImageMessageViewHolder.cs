/*
 * Shows an outgoing chat image message: a GIF, a local image given by a Uri, or a remote media
 * image given by a URL string. It sizes the image view and its two enclosing containers to match,
 * and it overlays upload progress. Bind subscribes to the message, its Image object and its
 * GifViewModel, then draws the image and the progress. Bitmaps are decoded with Glide on a pool
 * thread and applied by BindBitmap. A captured reference to the bound message drops results that
 * arrive after the row has been rebound. OnRecycled removes the same subscriptions it added.
 */
using Android.Graphics;
using Android.Runtime;
using Android.Views;
using Android.Widget;

using Bumptech.Glide;
using Bumptech.Glide.Request;

using System;
using System.ComponentModel;

using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.Utilities;
using Eltaria.Mobile.Core.ViewModels.Chat.SubViewModels;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Renlaro.Eltaria.Mobile.Droid.Views.Controls.Chat;
using Renlaro.Eltaria.Mobile.Droid.Views.Controls.Reactions;

namespace Renlaro.Eltaria.Mobile.Droid.ChatComponent.Messages.ViewHolders
{
    [Register("renlaro.eltaria.mobile.droid.chatcomponent.messages.viewholders.DialogOutcomingImageMessageViewHolder")]
    internal class DialogOutcomingImageMessageViewHolder : BaseDialogOutcomingViewHolder
    {
        #region field
        private TextView _progressValueView;
        private global::Android.Widget.ProgressBar _uploadProgressBar;
        private global::Android.Widget.ImageView _imageView;
        #endregion

        #region Properties

        protected override global::Eltaria.Mobile.Core.ViewModels.Chat.Models.CopyMessageActionType CopyMessageActionType { get => global::Eltaria.Mobile.Core.ViewModels.Chat.Models.CopyMessageActionType.Image; }
        #endregion

        #region constructor
        public DialogOutcomingImageMessageViewHolder(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
        /// <summary>
        /// Only the image view takes taps and long presses; the row has no file-name view.
        /// </summary>
        public DialogOutcomingImageMessageViewHolder(View itemView) : base(itemView)
        {
            _acknowledgmentIcon = itemView.FindViewById<ImageView>(Resource.Id.imageView_acknowledgment);
            _sendingFailedIcon = itemView.FindViewById<ImageView>(Resource.Id.imageView_sendingFailed);
            _imageView = itemView.FindViewById<ImageView>(Resource.Id.imageView);
            _timeView = itemView.FindViewById<TextView>(Resource.Id.textView_time);
            _reactionsView = itemView.FindViewById<ReactionsView>(Resource.Id.reactions_view);
            _answerView = itemView.FindViewById<ChatMessageInlaidAnswerView>(Resource.Id.answer_view);
            _uploadProgressBar = itemView.FindViewById<ProgressBar>(Resource.Id.uploadProgress);
            _progressValueView = itemView.FindViewById<TextView>(Resource.Id.progress_value);

            ThemeHelper.FormatProgressBar(_uploadProgressBar);
            ThemeHelper.FormatViewTextProgressBar(_progressValueView);

            _imageView.Click -= OnClick;
            _imageView.Click += OnClick;
            _imageView.LongClick -= OnLongClick;
            _imageView.LongClick += OnLongClick;

            InitBase();
        }
        #endregion

        #region method
        public override void Bind(ChatDialogMessageViewModel message)
        {
            base.Bind(message);
            _viewModel.PropertyChanged += PropertyChanged;
            if (_viewModel.Image != null)
            {
                _viewModel.Image.PropertyChanged += ImagePropertyChanged;
            }

            // GIF messages are watched through their GifViewModel, so a late GIF change can redraw
            // the image.
            if (_viewModel.GifViewModel != null)
            {
                _viewModel.GifViewModel.PropertyChanged += GifPropertyChanged;
            }

            BindImage(message);
            BindProgress(message);
        }

        /// <summary>
        /// The bar and its label are visible only while uploading and not in the Error state. Any
        /// other combination hides both; for example, an upload that fails switches to Error and
        /// hides them.
        /// </summary>
        private void BindProgress(ChatDialogMessageViewModel message)
        {
            if (message.IsUploading && message.MessageState != global::Eltaria.Mobile.Core.ViewModels.Chat.Models.MessageState.Error)
            {
                _uploadProgressBar.Visibility = ViewStates.Visible;
                _progressValueView.Visibility = ViewStates.Visible;
                _uploadProgressBar.Progress = message.ProgressPercentage;
                _progressValueView.Text = message.ProgressPercentage.ToString() + "%";
            }
            else
            {
                _uploadProgressBar.Visibility = ViewStates.Gone;
                _progressValueView.Visibility = ViewStates.Gone;
            }
        }

        /// <summary>
        /// The GIF source takes precedence over Image. Otherwise the runtime type of Image.Image
        /// picks the path: an Android Uri is loaded locally, a string is treated as a media URL,
        /// and anything else shows the error image. A null message only clears the view.
        /// </summary>
        private void BindImage(ChatDialogMessageViewModel message)
        {
            Glide.With(_imageView).Clear(_imageView);
            if (message != null)
            {
                if (message.GifViewModel != null)
                {
                    BindGif(message.GifViewModel.Width, message.GifViewModel.Height, message.GifViewModel.GifUrl);
                }

                else if (message.Image != null)
                {
                    if (message.Image?.Image is Android.Net.Uri localUri)
                    {
                        BindLocalImage(localUri);
                    }
                    else if (message.Image?.Image is string imageUrl)
                    {
                        // The string is converted with GetMediaUrl for the X320 media size before
                        // it is loaded.
                        BindEltariaMedia(imageUrl.GetMediaUrl(global::Eltaria.DataObject.Media.MediaSize.X320));
                    }
                    else
                    {
                        SetError();
                    }
                }
                else
                {
                    SetError();
                }
            }
        }
        /// <summary>
        /// Sets a fixed 500 by 500 pixel size on the view and both containers before drawing the
        /// error drawable, so failed images keep a constant footprint.
        /// </summary>
        private void SetError()
        {
            SetImageViewSize(500, 500);
            _imageView.SetImageResource(Resource.Drawable.thumb_error);
        }

        /// <summary>
        /// Submit().Get() blocks until Glide finishes, so it runs inside Task.Run. Any load failure
        /// is caught and turned into null, which BindBitmap renders as the error image. A blank URL
        /// goes straight to SetError.
        /// </summary>
        private async void BindEltariaMedia(string imageUrl)
        {
            if (imageUrl.IsNotNullOrWhiteSpace())
            {
                var boundMessage = _viewModel;
                var image = await System.Threading.Tasks.Task.Run(() =>
                {
                    try
                    {
                        return Glide.With(_imageView).AsBitmap().Load(imageUrl).Error(Resource.Drawable.thumb_error).Submit().Get() as Bitmap;
                    }
                    catch (Exception)
                    {
                        return null;
                    }
                });
                // Runs after the await on the captured context; if the row has since been rebound,
                // this bitmap is dropped.
                if (!ReferenceEquals(boundMessage, _viewModel)) return;
                BindBitmap(image);
            }
            else
            {
                SetError();
            }
        }

        /// <summary>
        /// Writes the same width and height into the existing layout parameters of the image view,
        /// its parent and its grandparent. This requires both ancestors to be Views with layout
        /// parameters already set.
        /// </summary>
        private void SetImageViewSize(int width, int height)
        {
            var lp = _imageView.LayoutParameters;
            lp.Height = height;
            lp.Width = width;
            lp = (_imageView.Parent as View).LayoutParameters;
            lp.Height = height;
            lp.Width = width;
            lp = (_imageView.Parent.Parent as View).LayoutParameters;
            lp.Height = height;
            lp.Width = width;
        }


        /// <summary>
        /// Posts to the view's message queue, then decodes the Uri off the UI thread. The result is
        /// applied only if this holder is still bound to the same message.
        /// </summary>
        private void BindLocalImage(Android.Net.Uri uri)
        {
            var boundMessage = _viewModel;
            _imageView.Post(async () => 
            {
                var image = await System.Threading.Tasks.Task.Run(() =>
                {
                    try
                    {

                        return Glide.With(_imageView).AsBitmap().Load(uri).Error(Resource.Drawable.thumb_error).Submit().Get() as Bitmap;
                    }
                    catch (Exception)
                    {
                        return null;
                    }
                });

                if (!ReferenceEquals(boundMessage, _viewModel)) return;
                BindBitmap(image);
            });
        }

        /// <summary>
        /// Runs as a posted action. The width is DefaultWidth and the height is scaled from the
        /// GIF's real dimensions using the screen density. Glide then plays the URL directly into
        /// the view; the Clear at the start of a later BindImage cancels this request.
        /// </summary>
        private void BindGif(int realWidth, int realHeight, string gifUrl)
        {
            _imageView.Post(() =>
            {
                Glide.With(_imageView).Clear(_imageView);
                if (gifUrl.IsNotNullOrWhiteSpace())
                {
                    var width = DefaultWidth;
                    var height = ImageHelper.GetAspectRatioHeight(width, realWidth, realHeight, _imageView.Context.Resources.DisplayMetrics.Density);
                    SetImageViewSize(width, height);
                    Glide.With(_imageView).Load(gifUrl).Error(Resource.Drawable.thumb_error).Into(_imageView);
                }
                else
                {
                    SetError();
                }
            });
        }

        /// <summary>
        /// A bitmap wider than DefaultWidth is shrunk to DefaultWidth, with its height scaled
        /// through GetAspectRatioHeight. A narrower or equal bitmap keeps its own pixel size; for
        /// example, a 300 by 200 bitmap sets the view and both containers to 300 by 200. A null
        /// bitmap shows the error image.
        /// </summary>
        public void BindBitmap(Bitmap bitmap)
        {
            if (bitmap == null)
            {
                SetError();
            }
            else
            {
                var width = DefaultWidth;
                var height = bitmap.Height;
                if (bitmap.Width > width)
                {
                    height = ImageHelper.GetAspectRatioHeight(width, bitmap.Width, bitmap.Height, _imageView.Context.Resources.DisplayMetrics.Density);
                }
                else
                {
                    width = bitmap.Width;
                }
                SetImageViewSize(width, height);
                _imageView.SetImageBitmap(bitmap);
            }
        }

        /// <summary>
        /// Progress text and value follow ProgressPercentage. Visibility is recomputed when
        /// IsUploading or MessageState changes.
        /// </summary>
        private void PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(_viewModel.ProgressPercentage))
            {
                _uploadProgressBar.Progress = _viewModel.ProgressPercentage;
                _progressValueView.Text = _viewModel.ProgressPercentage.ToString() + "%";
            }

            if (e.PropertyName == nameof(_viewModel.IsUploading) ||
                e.PropertyName == nameof(_viewModel.MessageState))
            {
                BindProgress(_viewModel);
            }
        }

        private void ImagePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(_viewModel.Image))
            {
                if (_viewModel.Image != null)
                {
                    BindImage(_viewModel);
                }
            }
        }
        /// <summary>
        /// Redraws only when a change named "GifViewModel" arrives and the message still has a GIF.
        /// </summary>
        private void GifPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(_viewModel.GifViewModel))
            {
                if (_viewModel.GifViewModel != null)
                {
                    BindImage(_viewModel);
                }
            }
        }

        /// <summary>
        /// Taps on GIF messages do nothing; only still images open the gallery.
        /// </summary>
        public void OnClick(object sender, EventArgs e)
        {
            if (_viewModel != null)
            {
                if (_viewModel.GifViewModel == null)
                {
                    _viewModel?.ShowImageGalleryCommand.Execute();
                }
            }
        }

        /// <summary>
        /// Each unsubscribe is guarded by the same null checks Bind used before subscribing.
        /// </summary>
        public override void OnRecycled()
        {
            if (_viewModel != null)
            {
                if (_viewModel.Image != null)
                {
                    _viewModel.Image.PropertyChanged -= ImagePropertyChanged;
                }
                if (_viewModel.GifViewModel != null)
                {
                    _viewModel.GifViewModel.PropertyChanged -= GifPropertyChanged;
                }
                _viewModel.PropertyChanged -= PropertyChanged;
            }

            base.OnRecycled();
        }
        #endregion
    }

}
