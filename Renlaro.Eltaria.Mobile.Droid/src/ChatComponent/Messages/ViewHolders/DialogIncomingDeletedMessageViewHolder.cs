/*
 * Renders an incoming message that has been deleted. The constructor finds the avatar, label and
 * time views before calling InitBase, and Bind runs the base binding, then shows the view model's
 * Text in the label with deleted-message styling. It adds no subscriptions and does not override
 * OnRecycled.
 */
using Android.Views;
using Android.Widget;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Renlaro.Eltaria.Mobile.Droid.Views.Controls.Image;
using Eltaria.Mobile.Core.ViewModels.Chat.Models;
using Eltaria.Mobile.Core.ViewModels.Chat.SubViewModels;
using AndroidNative = Android;

namespace Renlaro.Eltaria.Mobile.Droid.ChatComponent.Messages.ViewHolders
{
    // Used in dialog
    #region IncomingDeletedViewHolder

    [AndroidNative.Runtime.Register("renlaro.eltaria.mobile.droid.chatcomponent.messages.viewholders.DialogIncomingDeletedMessageViewHolder")]
    public class DialogIncomingDeletedMessageViewHolder : BaseDialogIncomingViewHolder, Droid.Models.IOnViewHolderRecycled
    {
        private TextView _deletedLabel;

        protected override CopyMessageActionType CopyMessageActionType => CopyMessageActionType.Sigle;

        public DialogIncomingDeletedMessageViewHolder(IntPtr handle, AndroidNative.Runtime.JniHandleOwnership ownership)
            : base(handle, ownership)
        {
        }

        public DialogIncomingDeletedMessageViewHolder(View itemView)
            : base(itemView)
        {
            _userImageView = itemView.FindViewById<CircleImageView>(Resource.Id.userImageView);
            _deletedLabel = itemView.FindViewById<TextView>(Resource.Id.deletedLabel);
            _timeView = itemView.FindViewById<TextView>(Resource.Id.timeView);
            InitBase();
        }

        public override void Bind(ChatDialogMessageViewModel message)
        {
            base.Bind(message);

            BindDeletedLabel();
        }

        private void BindDeletedLabel()
        {
            // The label is optional in the layout; without it Bind adds nothing beyond the base
            // binding, and a null view model or Text leaves the label empty.
            if (_deletedLabel != null)
            {
                _deletedLabel.Text = _viewModel?.Text;
                _deletedLabel.FormatChatDeletedMessage();
            }
        }
    }

    #endregion IncomingDeletedViewHolder
}
