/*
 * Shared base for chat rows that show messages from other users. On top of the base binding, it
 * shows the sender's avatar and name, styles the name and time views, and opens the sender's
 * public profile when the avatar is tapped. The name and avatar views are assigned elsewhere, and
 * InitBase must run after they are set, because it builds the avatar binder only when the avatar
 * view exists.
 */
using Android.Graphics;
using Android.Views;
using Android.Widget;
using MvvmCross.Binding.BindingContext;
using Eltaria.Mobile.Core.ViewModels.Chat.Models;
using Eltaria.Mobile.Core.ViewModels.Chat.SubViewModels;
using Renlaro.Eltaria.Mobile.Droid.Bindings.ImageView;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Renlaro.Eltaria.Mobile.Droid.Views.Controls.Chat.Messages;
using Renlaro.Eltaria.Mobile.Droid.Views.Controls.Image;

namespace Renlaro.Eltaria.Mobile.Droid.ChatComponent.Messages.ViewHolders
{
    public abstract class BaseDialogIncomingViewHolder : BaseDialogViewHolder
    {
        protected abstract CopyMessageActionType CopyMessageActionType { get; }

        protected TextView _userNameView;
        protected CircleImageView _userImageView;

        protected readonly int DefaultWidth = 600;

        /// <summary>
        /// Created in InitBase only when an avatar view exists; while it is null, BindUserImage
        /// does nothing and no image is loaded.
        /// </summary>
        private UrlImageViewTargetBinding _userImageBinder;
       
        public BaseDialogIncomingViewHolder(IntPtr handle, Android.Runtime.JniHandleOwnership ownership) : base(handle, ownership)
        {
        }

        public BaseDialogIncomingViewHolder(View itemView)
            : base(itemView)
        {
            itemView.LongClick -= OnLongClick;
            itemView.LongClick += OnLongClick;
        }

        protected override void InitBase()
        {
            base.InitBase();

            _userNameView.FormatChatMessageUserName();
            _timeView.FormatChatIncomingMessageTime();

            if (_userImageView != null)
            {
                _userImageView.Click -= OnProfilePictureClick;
                _userImageView.Click += OnProfilePictureClick;

                _userImageBinder = new UrlImageViewTargetBinding(_userImageView);
            }
        }

        public override void Bind(ChatDialogMessageViewModel message)
        {
            if (message == null)
                return;

            base.Bind(message);

            BindUserImage(message.User?.ImageUrl);
            BindUserName(message);
        }

        private void BindUserImage(string url)
        {
            _userImageBinder?.SetValue(url);
        }

        /// <summary>
        /// A reply, whose OriginalMessage is set, hides the name line with Gone rather than
        /// Invisible, so the line takes no space; a plain message shows the sender's full name.
        /// </summary>
        private void BindUserName(ChatDialogMessageViewModel message)
        {
            if (_userNameView != null)
            {
                if (message.OriginalMessage == null)
                {
                    _userNameView.Visibility = ViewStates.Visible;
                    _userNameView.Text = message?.User?.Fullname;
                }
                else
                {
                    _userNameView.Visibility = ViewStates.Gone;
                }
            }
        }

        /// <summary>
        /// Acts on the message last passed to Bind, which stays set after recycling; before the
        /// first Bind, _viewModel is null and the tap is ignored.
        /// </summary>
        public void OnProfilePictureClick(object sender, EventArgs e)
        {
            if (_viewModel != null)
            {
                _viewModel.GoToPublicProfileCommand.Execute();
            }
        }
    }
}
