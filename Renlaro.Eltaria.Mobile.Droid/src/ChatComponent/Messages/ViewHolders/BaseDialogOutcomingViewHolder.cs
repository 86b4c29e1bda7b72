/*
 * Shared base for chat rows that show the user's own messages. On top of the base binding, it
 * styles the time and failed-send icons and shows a delivery-state icon that follows the message
 * state while the row is bound. Bind subscribes this class's own handler to the message, and the
 * OnRecycled override removes it before the base class detaches its handlers. Because base.Bind
 * calls OnRecycled first, each holder keeps at most one such subscription.
 */
using Android.Graphics;
using Android.Views;
using Android.Widget;
using MvvmCross.Binding.BindingContext;
using Eltaria.Mobile.Core.ViewModels.Chat.Models;
using Eltaria.Mobile.Core.ViewModels.Chat.SubViewModels;
using Renlaro.Eltaria.Mobile.Droid.Bindings.ImageView;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Renlaro.Eltaria.Mobile.Droid.Views.Animations;
using Renlaro.Eltaria.Mobile.Droid.Views.Controls.Chat.Messages;
using System.ComponentModel;

namespace Renlaro.Eltaria.Mobile.Droid.ChatComponent.Messages.ViewHolders
{
    public abstract class BaseDialogOutcomingViewHolder : BaseDialogViewHolder
    {
        protected abstract CopyMessageActionType CopyMessageActionType { get; }
        protected readonly int DefaultWidth = 600;

		protected ImageView _acknowledgmentIcon;
		protected ImageView _sendingFailedIcon;

        /// <summary>
        /// Created in InitBase only when the acknowledgment icon exists; while it is null,
        /// BindAcknownledgmentIcon changes neither the acknowledgment icon nor the failed-send
        /// icon.
        /// </summary>
        private ChatAcknowledgmentImageViewTargetBinding _acknowledgmentImageBinder;
       
		public BaseDialogOutcomingViewHolder(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer)
			: base(javaReference, transfer)
		{
		}

		public BaseDialogOutcomingViewHolder(View itemView)
            : base(itemView)
        {
            // The base constructor wires this same handler; removing it first keeps one subscription.
            itemView.LongClick -= OnLongClick;
            itemView.LongClick += OnLongClick;
        }

        protected override void InitBase()
		{
			base.InitBase();

            _timeView.FormatChatOutcomingMessageTime();

            _sendingFailedIcon.FormatChatFailedMessageIcon();

            if (_acknowledgmentIcon != null)
            {
                _acknowledgmentImageBinder = new ChatAcknowledgmentImageViewTargetBinding(_acknowledgmentIcon);
            }
        }

        private async void ShowReactionsDetail(object sender, EventArgs e)
        {
            await _viewModel?.Reactions?.ShowReactionsDetailCommand.ExecuteAsync();
        }

		public override void Bind(ChatDialogMessageViewModel message)
        {
			if (message == null) { return; }

			base.Bind(message);

			// Added on every Bind without a removal first, because base.Bind has already called
			// the OnRecycled override, which took this handler off the previous message.
			_viewModel.PropertyChanged += PropertyChanged;

			BindAcknownledgmentIcon(message.Id, message.MessageState);
		}

		/// <summary>
		/// Sent hides the icon and stops the blinking; any other state shows the icon and makes the
		/// row blink, and Failed also shows the failed-send icon. For example, Failed gives a
		/// visible icon, a blinking row and a visible failed icon.
		/// </summary>
		public virtual void BindAcknownledgmentIcon(Guid messageId, BaseMessageViewModel.State state)
		{
			if (_acknowledgmentIcon != null && _acknowledgmentImageBinder != null)
			{
				_acknowledgmentIcon.Visibility = state == BaseMessageViewModel.State.Sent ? ViewStates.Gone : ViewStates.Visible;
				_acknowledgmentImageBinder.SetValue(messageId);

				AnimateBlinkView(state != BaseMessageViewModel.State.Sent);
				BindSendingFailedIcon(state == BaseMessageViewModel.State.Failed);
			}
		}

        public void BindSendingFailedIcon(bool sendingFailed)
		{
			_sendingFailedIcon.Visibility = sendingFailed ? ViewStates.Visible : ViewStates.Gone;
		}

		private void PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName == nameof(_viewModel.Id) ||  e.PropertyName == nameof(_viewModel.MessageState))
			{
				BindAcknownledgmentIcon(_viewModel.Id, _viewModel.MessageState);
			}
		}

		protected void AnimateBlinkView(bool shouldBlink)
		{
			Animations.AnimateBlinkView(ItemView, shouldBlink);
		}

		public override void OnRecycled()
		{
			if (_viewModel != null)
			{
				_viewModel.PropertyChanged -= PropertyChanged;
			}
			base.OnRecycled();
		}

    }
}
