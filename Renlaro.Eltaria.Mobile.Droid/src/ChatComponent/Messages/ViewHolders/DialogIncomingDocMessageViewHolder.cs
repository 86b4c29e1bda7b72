/*
 * Renders an incoming document message as a file-type icon and filename that start a download when
 * tapped. The constructor finds the views, colors the filename from the theme once and styles the
 * bubble. Taps on the icon or name go to DownloadDocumentCommand, and long-presses go to the
 * inherited OnLongClick. Bind subscribes to the Image sub-view model, loads an icon picked from
 * the file extension through Glide and fills in the filename; an Image notification reloads the
 * icon, and OnRecycled detaches that handler.
 */
using System.ComponentModel;
using Android.Views;
using Android.Widget;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Renlaro.Eltaria.Mobile.Droid.Views.Controls.Chat;
using Renlaro.Eltaria.Mobile.Droid.Views.Controls.Image;
using Renlaro.Eltaria.Mobile.Droid.Views.Controls.Reactions;
using Bumptech.Glide;
using Bumptech.Glide.Request;
using Eltaria.Mobile.Theme.Extensions;
using Eltaria.Mobile.Core.ViewModels.Chat.Models;
using Eltaria.Mobile.Core.ViewModels.Chat.SubViewModels;
using Eltaria.Mobile.Theme;
using Eltaria.Mobile.Theme.Enums;
using MvvmCross;
using AndroidNative = Android;

namespace Renlaro.Eltaria.Mobile.Droid.ChatComponent.Messages.ViewHolders
{
    #region IncomingDocViewHolder

    [AndroidNative.Runtime.Register("renlaro.eltaria.mobile.droid.chatcomponent.messages.viewholders.DialogIncomingDocMessageViewHolder")]
    public class DialogIncomingDocMessageViewHolder : BaseDialogIncomingViewHolder, Droid.Models.IOnViewHolderRecycled
    {
        private TextView _fileNameView;
        private ImageView _imageView;

        protected override CopyMessageActionType CopyMessageActionType => CopyMessageActionType.Sigle;

        public DialogIncomingDocMessageViewHolder(IntPtr handle, AndroidNative.Runtime.JniHandleOwnership ownership)
            : base(handle, ownership)
        {
        }

        public DialogIncomingDocMessageViewHolder(View itemView)
            : base(itemView)
        {
            _imageView = itemView.FindViewById<ImageView>(Resource.Id.avatarImageView);
            _userImageView = itemView.FindViewById<CircleImageView>(Resource.Id.userImageView);
            _userNameView = itemView.FindViewById<TextView>(Resource.Id.userNameView);
            _fileNameView = itemView.FindViewById<TextView>(Resource.Id.fileNameView);
            _timeView = itemView.FindViewById<TextView>(Resource.Id.timeView);
            _reactionsView = itemView.FindViewById<ReactionsView>(Resource.Id.reactionsView);
            _answerView = itemView.FindViewById<ChatMessageInlaidAnswerView>(Resource.Id.answerView);

            InitBase();

            // The theme color is read only here, so rebinding the holder does not reapply it.
            _fileNameView.SetTextColor(ThemeService.Instance.ChatIncomingUserNameForegroundColor.ToAndroidColor());

            var bubbleLayout = itemView.FindViewById<View>(Resource.Id.bubbleLayout);

            bubbleLayout.FormatChatIncomingMessageBubble();

            // Each handler is removed before being added so a view carries at most one copy of it.
            _imageView.Click -= OnClick;
            _imageView.Click += OnClick;

            _fileNameView.Click -= OnClick;
            _fileNameView.Click += OnClick;

            _fileNameView.LongClick -= OnLongClick;
            _fileNameView.LongClick += OnLongClick;

            _imageView.LongClick -= OnLongClick;
            _imageView.LongClick += OnLongClick;
        }

        public override void Bind(ChatDialogMessageViewModel message)
        {
            base.Bind(message);

            if (_viewModel.Image != null)
            {
                _viewModel.Image.PropertyChanged += ImagePropertyChanged;
            }

            BindImage(message);
            BindFilename(message);
        }

        #region Drawing

        /// <summary>
        /// Clearing first cancels any Glide request still running for the previous message on this
        /// reused view, so a late result cannot replace the new icon.
        /// </summary>
        private void BindImage(ChatDialogMessageViewModel? message)
        {
            if (message == null || _imageView == null)
            {
                return;
            }

            Glide.With(_imageView)
                 .Clear(_imageView);

            // A message without FileInfos or an Extension passes an empty string to
            // ExtensionToResourceId, whose returned drawable id is then loaded center-cropped.
            var extension = message.FileInfos?.Extension ?? string.Empty;
            var resource = extension.ExtensionToResourceId();

            Glide.With(_imageView)
                 .Load(resource)
                 .Apply(new RequestOptions().CenterCrop())
                 .Into(_imageView);
        }

        private void BindFilename(ChatDialogMessageViewModel message)
        {
            // The sender's name is shown only when the message has no OriginalMessage.
            _userNameView.Visibility = message.OriginalMessage == null ? ViewStates.Visible : ViewStates.Gone;
            // FileInfos is dereferenced without a check, so a message bound here must carry it.
            _fileNameView.Text = message.FileInfos!.Filename;
        }

        #endregion

        /// <summary>
        /// Reacts only to a notification named Image, which is what nameof(_viewModel.Image)
        /// yields; other property names are ignored.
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

        #region IOnViewHolderRecycled

        /// <summary>
        /// A null view model or a null DownloadDocumentCommand makes the tap do nothing.
        /// </summary>
        public void OnClick(object? sender, EventArgs e)
        {
            if (_viewModel != null)
            {
                _viewModel.DownloadDocumentCommand?.Execute();
            }
        }

        public override void OnRecycled()
        {
            base.OnRecycled();

            if (_viewModel?.Image != null)
            {
                _viewModel.Image.PropertyChanged -= ImagePropertyChanged;
            }
        }

        #endregion
    }

    #endregion IncomingDocViewHolder
}
