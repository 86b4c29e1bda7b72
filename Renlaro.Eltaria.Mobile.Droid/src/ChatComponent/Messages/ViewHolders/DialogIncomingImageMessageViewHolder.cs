/*
 * Renders an incoming image or GIF message. Bind subscribes to the Image and GifViewModel sub-view
 * models, makes the time text white and calls BindImage. BindImage clears the previous Glide
 * request and shows a 500 by 500 placeholder with a spinner, then picks a path. A GIF URL is
 * loaded straight into the view on a queued UI callback, a string image URL is fetched as a bitmap
 * on a worker thread, and anything else shows the img_not_available_32 drawable. Successful loads
 * resize the view and its two ancestors and hide the spinner. Taps open the gallery for still
 * images only.
 */
using System;
using System.ComponentModel;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Renlaro.Eltaria.Mobile.Droid.Listeners.Glide;
using Renlaro.Eltaria.Mobile.Droid.Views.Controls.Chat;
using Renlaro.Eltaria.Mobile.Droid.Views.Controls.Image;
using Renlaro.Eltaria.Mobile.Droid.Views.Controls.Reactions;
using Bumptech.Glide;
using MvvmCross;
using Eltaria.Mobile.Client;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Core.ViewModels.Chat.Models;
using Eltaria.Mobile.Core.ViewModels.Chat.SubViewModels;
using AndroidNative = Android;

namespace Renlaro.Eltaria.Mobile.Droid.ChatComponent.Messages.ViewHolders
{
    // Used in dialog
    #region IncomingImageViewHolder

    [AndroidNative.Runtime.Register("renlaro.eltaria.mobile.droid.chatcomponent.messages.viewholders.DialogIncomingImageMessageViewHolder")]
    public class DialogIncomingImageMessageViewHolder : BaseDialogIncomingViewHolder
    {
        private ImageView _imageView;

        protected override CopyMessageActionType CopyMessageActionType => CopyMessageActionType.Sigle;

        public DialogIncomingImageMessageViewHolder(IntPtr handle, AndroidNative.Runtime.JniHandleOwnership ownership)
            : base(handle, ownership)
        {
        }

        public DialogIncomingImageMessageViewHolder(View itemView)
            : base(itemView)
        {
            _imageView = itemView.FindViewById<ImageView>(Resource.Id.imageView);
            _userImageView = itemView.FindViewById<CircleImageView>(Resource.Id.userImageView);
            _userNameView = itemView.FindViewById<TextView>(Resource.Id.userNameView);
            _timeView = itemView.FindViewById<TextView>(Resource.Id.timeView);
            _reactionsView = itemView.FindViewById<ReactionsView>(Resource.Id.reactionsView);
            _answerView = itemView.FindViewById<ChatMessageInlaidAnswerView>(Resource.Id.answerView);

            InitBase();

            _imageView.Click -= OnClick;
            _imageView.Click += OnClick;
            _imageView.LongClick -= OnLongClick;
            _imageView.LongClick += OnLongClick;
            _imageView.FormatViewImageRounded(32);

            var bubbleLayout = itemView.FindViewById<View>(Resource.Id.bubbleLayout);
            bubbleLayout.FormatChatIncomingMessageBubble();
        }

        public override void Bind(ChatDialogMessageViewModel message)
        {
            base.Bind(message);

            // OnRecycled removes both subscriptions; base.Bind runs it before a rebind too.
            if (_viewModel.Image != null)
            {
                _viewModel.Image.PropertyChanged += ImagePropertyChanged;
            }

            if (_viewModel.GifViewModel != null)
            {
                _viewModel.GifViewModel.PropertyChanged += GifPropertyChanged;
            }

            _timeView.SetTextColor(Color.White);

            BindImage(message);
        }

        #region Drawing

        /// <summary>
        /// The placeholder size matches the one SetError uses, and the image view stays invisible
        /// while the spinner is shown.
        /// </summary>
        private void BindImage(ChatDialogMessageViewModel message)
        {
            Glide.With(_imageView).Clear(_imageView);
            
            SetImageViewSize(500, 500);
            SetProgressBarVisibility(isVisible: true);

            // When both are present the GIF wins; a still image is shown only if its Image value
            // is a string URL, and every other case ends in SetError.
            if (message.GifViewModel != null)
            {
                BindGif(message.GifViewModel.Width, message.GifViewModel.Height, message.GifViewModel.GifUrl);
            }
            else if (message.Image != null)
            {
                if (message.Image.Image is string url)
                {
                    BindEltariaMedia(url);
                }
                else
                    SetError();
            }
            else
                SetError();
        }

        /// <summary>
        /// This is async void, so callers do not wait: the URL is fetched on a worker thread, and
        /// the code after the await resumes on the context that made the call before drawing.
        /// </summary>
        private async void BindEltariaMedia(string imageUrl)
        {
            Bitmap? mediumImage = null;
            var boundMessage = _viewModel;

            // A null or whitespace URL skips the fetch, leaving the bitmap null so BindBitmap
            // shows the error state.
            if (imageUrl.IsNotNullOrWhiteSpace())
            {
                mediumImage = await Task.Run(() =>
                {
                    try
                    {
                        // Submit().Get() blocks until Glide finishes, hence Task.Run; a failed
                        // load throws from Get, and the catch turns it into null, which BindBitmap
                        // treats as an error.
                        return Glide.With(_imageView)
                            .AsBitmap()
                            .Load(imageUrl)
                            .Error(Resource.Drawable.img_not_available_32)
                            .Submit()
                            .Get() as Bitmap;
                    }
                    catch (Exception _)
                    {
                        return null;
                    }
                });
            }

            // A row rebound to another message meanwhile drops this bitmap.
            if (!ReferenceEquals(boundMessage, _viewModel)) return;
            BindBitmap(mediumImage);
        }

        private void BindGif(int realWidth, int realHeight, string? gifUrl)
        {
            // Post queues the work on the view's message queue, so the clear, resize and load run
            // on the UI thread once the current UI work has finished.
            _imageView.Post(() =>
            {
                Glide.With(_imageView).Clear(_imageView);

                if (gifUrl.IsNotNullOrWhiteSpace())
                {
                    // The GIF is drawn at DefaultWidth, with a height that ImageHelper computes
                    // from the GIF's own width and height and the screen density.
                    var targetImageWidth = DefaultWidth;
                    var targetImageHeight = ImageHelper.GetAspectRatioHeight(targetImageWidth, realWidth, realHeight, _imageView.Context.Resources.DisplayMetrics.Density);

                    SetImageViewSize(targetImageWidth, targetImageHeight);

                    // The listener ends the load either way: a failure switches to the error
                    // state, and a completed load hides the spinner.
                    Glide.With(_imageView)
                        .Load(gifUrl)
                        .Error(Resource.Drawable.img_not_available_32)
                        .Listener(new GlideRequestListener(onLoadFailed: () => SetError(), onLoadCompleted: () => SetProgressBarVisibility(false)))
                        .Into(_imageView);
                }
                else
                    SetError();
            });
        }

        /// <summary>
        /// Bitmaps wider than DefaultWidth are narrowed to it, with a height ImageHelper computes
        /// from the bitmap size and density; narrower ones keep their own size, so a 400 by 300
        /// bitmap with DefaultWidth above 400 is shown at 400 by 300.
        /// </summary>
        public void BindBitmap(Bitmap? bitmap)
        {
            if (bitmap == null)
            {
                SetError();
            }
            else
            {
                var targetImageWidth = DefaultWidth;
                var targetImageHeight = bitmap.Height;

                if (bitmap.Width > targetImageWidth)
                {
                    targetImageHeight = ImageHelper.GetAspectRatioHeight(targetImageWidth, bitmap.Width, bitmap.Height, _imageView.Context.Resources.DisplayMetrics.Density);
                }
                else
                {
                    targetImageWidth = bitmap.Width;
                }

                SetImageViewSize(targetImageWidth, targetImageHeight);

                _imageView.SetImageBitmap(bitmap);

                SetProgressBarVisibility(isVisible: false);
            }
        }

        /// <summary>
        /// The error state uses the same 500 by 500 size as the placeholder, shows the
        /// img_not_available_32 drawable and hides the spinner.
        /// </summary>
        private void SetError()
        {
            SetImageViewSize(500, 500);

            _imageView.SetImageResource(Resource.Drawable.img_not_available_32);

            SetProgressBarVisibility(isVisible: false);
        }

        /// <summary>
        /// isVisible refers to the spinner: while it shows, the image is Invisible and keeps its
        /// space, and once it is Gone the image is Visible; without a progressBar in the row only
        /// the image is toggled.
        /// </summary>
        private void SetProgressBarVisibility(bool isVisible)
        {
            _imageView.Visibility = isVisible ? ViewStates.Invisible : ViewStates.Visible;

            var progressBar = ItemView.FindViewById<ProgressBar>(Resource.Id.progressBar);

            if (progressBar != null)
            {
                progressBar.Visibility = isVisible ? ViewStates.Visible : ViewStates.Gone;
            }
        }

        /// <summary>
        /// The width is copied to the parent and grandparent views too, so the surrounding layouts
        /// take the image's width; both ancestors are expected to have layout parameters.
        /// </summary>
        private void SetImageViewSize(int width, int height)
        {
            var imageViewLayoutParams = _imageView.LayoutParameters;

            imageViewLayoutParams.Height = height;
            imageViewLayoutParams.Width = width;

            var linearLayout = _imageView.Parent as View;

            if (linearLayout != null)
            {
                linearLayout.LayoutParameters!.Width = width;
            }

            var frameLayout = _imageView.Parent.Parent as View;

            if (frameLayout != null)
            {
                frameLayout.LayoutParameters!.Width = width;
            }
        }

        #endregion

        /// <summary>
        /// Only a notification named Image triggers a redraw, and only while the message still has
        /// an Image.
        /// </summary>
        private void ImagePropertyChanged(object? sender, PropertyChangedEventArgs e)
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
        /// The same rule applies to GifViewModel: the name must match and the GIF view model must
        /// be non-null.
        /// </summary>
        private void GifPropertyChanged(object? sender, PropertyChangedEventArgs e)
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
        /// Taps on a GIF do nothing; other messages run ShowImageGalleryCommand if it is set.
        /// </summary>
        public void OnClick(object? sender, EventArgs e)
        {
            if (_viewModel != null)
            {
                if (_viewModel.GifViewModel == null)
                {
                    _viewModel.ShowImageGalleryCommand?.Execute();
                }
            }
        }

        /// <summary>
        /// Both handlers are detached before base.OnRecycled runs, using the view model that
        /// _viewModel still refers to at that point.
        /// </summary>
        public override void OnRecycled()
        {
            if (_viewModel?.Image != null)
            {
                _viewModel.Image.PropertyChanged -= ImagePropertyChanged;
            }

            if (_viewModel?.GifViewModel != null)
            {
                _viewModel.GifViewModel.PropertyChanged -= GifPropertyChanged;
            }

            base.OnRecycled();
        }
    }

    #endregion IncomingImageViewHolder
}
