/*
 * Shows an outgoing chat message that carries a document: a file-type icon picked from the file
 * extension, the file name, and an upload progress bar with percentage text. The constructor finds
 * the row's views, styles the progress views, bubble and name text, and routes taps and long
 * presses on both the name and the icon to the same handlers. Bind subscribes to the message and
 * its Image object, then draws the icon, name and progress. PropertyChanged keeps the
 * acknowledgment icon and progress current while the message changes. OnRecycled removes those
 * subscriptions before the base cleanup runs.
 */
using Android.Graphics;
using Android.Runtime;
using Android.Views;
using Android.Widget;

using Bumptech.Glide;
using Bumptech.Glide.Request;

using System;
using System.ComponentModel;

using Eltaria.Mobile.Common.Utilities;
using Eltaria.Mobile.Core.ViewModels.Chat.SubViewModels;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Renlaro.Eltaria.Mobile.Droid.Views.Controls.Chat;
using Renlaro.Eltaria.Mobile.Droid.Views.Controls.Reactions;

namespace Renlaro.Eltaria.Mobile.Droid.ChatComponent.Messages.ViewHolders
{
    /// <summary>
    /// Gives the Java peer of this managed type a fixed class name.
    /// </summary>
    [Register("renlaro.eltaria.mobile.droid.chatcomponent.messages.viewholders.DialogOutcomingDocMessageViewHolder")]
    internal class DialogOutcomingDocMessageViewHolder : BaseDialogOutcomingViewHolder
    {
        #region field
        private TextView _progressValue;
        private ProgressBar _uploadProgressBar;
        private TextView _fileName;
        private ImageView _imageView;
        #endregion

        #region Properties

        protected override global::Eltaria.Mobile.Core.ViewModels.Chat.Models.CopyMessageActionType CopyMessageActionType { get => global::Eltaria.Mobile.Core.ViewModels.Chat.Models.CopyMessageActionType.Image; }

        #endregion

        #region constructor
        /// <summary>
        /// Used by the runtime when it wraps an existing Java object; no views are looked up here.
        /// </summary>
        public DialogOutcomingDocMessageViewHolder(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
        public DialogOutcomingDocMessageViewHolder(View itemView) : base(itemView)
        {
            _acknowledgmentIcon = itemView.FindViewById<ImageView>(Resource.Id.imageView_acknowledgment);
            _sendingFailedIcon = itemView.FindViewById<ImageView>(Resource.Id.imageView_sendingFailed);
            _imageView = itemView.FindViewById<ImageView>(Resource.Id.imageView_docImage);
            _fileName = itemView.FindViewById<TextView>(Resource.Id.textView_fileName);
            _timeView = itemView.FindViewById<TextView>(Resource.Id.textView_time);
            _reactionsView = itemView.FindViewById<ReactionsView>(Resource.Id.reactions_view);
            _answerView = itemView.FindViewById<ChatMessageInlaidAnswerView>(Resource.Id.answer_view);
            _uploadProgressBar = itemView.FindViewById<ProgressBar>(Resource.Id.uploadProgress);
            _progressValue = itemView.FindViewById<TextView>(Resource.Id.progress_value);

            // Applies the theme styling to the progress bar and its percentage label once per
            // holder, not on every bind.
            ThemeHelper.FormatProgressBar(_uploadProgressBar);
            ThemeHelper.FormatViewTextProgressBar(_progressValue);
            // Removing a handler before adding it leaves at most one subscription per event, so a
            // tap never runs the command twice.
            _fileName.Click -= OnClick;
            _fileName.Click += OnClick;
            _fileName.LongClick -= OnLongClick;
            _fileName.LongClick += OnLongClick;

            _imageView.Click -= OnClick;
            _imageView.Click += OnClick;
            _imageView.LongClick -= OnLongClick;
            _imageView.LongClick += OnLongClick;

            // Runs only after the shared fields above, such as _acknowledgmentIcon and _timeView,
            // have been assigned.
            InitBase();
            var messageBubble = itemView.FindViewById<View>(Resource.Id.outcomingContainer);
            // The layout may lack this container; in that case the null-conditional call skips the
            // bubble styling.
            messageBubble?.FormatChatOutcomingMessageBubble();
            _fileName.FormatChatOutcomingMessageText();
        }
        #endregion

        #region method
        public override void Bind(ChatDialogMessageViewModel message)
        {
            base.Bind(message);
            // These subscriptions are paired with the unsubscribes in OnRecycled, which base.Bind
            // also runs before a rebind.
            _viewModel.PropertyChanged += PropertyChanged;
            // A message with no Image object gets no image subscription; OnRecycled makes the same
            // check before unsubscribing.
            if (_viewModel.Image != null)
            {
                _viewModel.Image.PropertyChanged += ImagePropertyChanged;
            }
            BindImage(message);
            BindName(message.FileInfos.Filename);
            BindProgress(message);
        }

        /// <summary>
        /// The bar appears only while uploading and not in the Error state. With IsUploading true
        /// and a file size of 0, the visibility is left as it was, but the progress value and text
        /// are still written. With IsUploading true and the state Error, the else branch hides both
        /// views.
        /// </summary>
        private void BindProgress(ChatDialogMessageViewModel message)
        {
            if (message.IsUploading && message.MessageState != global::Eltaria.Mobile.Core.ViewModels.Chat.Models.MessageState.Error)
            {
                if (_viewModel.FileInfos.Size > 0)
                {
                    _uploadProgressBar.Visibility = ViewStates.Visible;
                    _progressValue.Visibility = ViewStates.Visible;
                }
                _uploadProgressBar.Progress = message.ProgressPercentage;
                // A ProgressPercentage of 45 is shown as "45%".
                _progressValue.Text = message.ProgressPercentage.ToString() + "%";
            }
            else
            {
                _uploadProgressBar.Visibility = ViewStates.Gone;
                _progressValue.Visibility = ViewStates.Gone;
            }
        }

        private void BindImage(ChatDialogMessageViewModel message)
        {
            if (message == null || _imageView == null)
            {
                return;
            }

            // Cancels any Glide load still aimed at this recycled view, so an earlier row's icon
            // cannot arrive after the new one.
            Glide.With(_imageView).Clear(_imageView);

            // A missing FileInfos or Extension falls back to an empty string before it is mapped
            // to a drawable.
            var extension = message.FileInfos?.Extension ?? string.Empty;
            var resourceId = extension.ExtensionToResourceId();
            Glide.With(_imageView).Load(resourceId).Apply(new RequestOptions().CenterCrop()).Into(_imageView);
        }

        private void BindName(string fileName)
        {
            _fileName.Visibility = ViewStates.Visible;
            _fileName.Text = fileName;
        }

        /// <summary>
        /// MessageState matches two branches, so a state change updates both the acknowledgment
        /// icon and the progress visibility. A percentage change only rewrites the bar and its
        /// text.
        /// </summary>
        private void PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(_viewModel.Id) || e.PropertyName == nameof(_viewModel.MessageState))
            {
                BindAcknownledgmentIcon(_viewModel.Id, _viewModel.MessageState);
            }

            if (e.PropertyName == nameof(_viewModel.ProgressPercentage))
            {
                _uploadProgressBar.Progress = _viewModel.ProgressPercentage;
                _progressValue.Text = _viewModel.ProgressPercentage.ToString() + "%";
            }

            if (e.PropertyName == nameof(_viewModel.IsUploading) ||
                e.PropertyName == nameof(_viewModel.MessageState))
            {
                BindProgress(_viewModel);
            }
        }

        /// <summary>
        /// Reacts only to a change named "Image" raised by the image object, and only while the
        /// message still has an image.
        /// </summary>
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
        /// Before the first bind _viewModel is null, and a tap does nothing.
        /// </summary>
        public void OnClick(object sender, EventArgs e)
        {
            _viewModel?.DownloadDocumentCommand.Execute();
        }

        public override void OnRecycled()
        {
            if (_viewModel != null)
            {
                if (_viewModel.Image != null)
                {
                    _viewModel.Image.PropertyChanged -= ImagePropertyChanged;
                }
                _viewModel.PropertyChanged -= PropertyChanged;
            }

            base.OnRecycled();
        }
        #endregion
    }

}
