/*
 * Shows an outgoing message that has been deleted, with only a label and a time view. Bind fills
 * the label from the view model's text and themes it after the base binding. No copy action is
 * offered.
 */
using System;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Eltaria.Mobile.Core.ViewModels.Chat.Models;
using Eltaria.Mobile.Core.ViewModels.Chat.SubViewModels;
using Renlaro.Eltaria.Mobile.Droid.Models;
using Renlaro.Eltaria.Mobile.Droid.Helpers;

namespace Renlaro.Eltaria.Mobile.Droid.ChatComponent.Messages.ViewHolders
{
    [Register("renlaro.eltaria.mobile.droid.chatcomponent.messages.viewholders.DialogOutcomingDeletedMessageViewHolder")]
    public class DialogOutcomingDeletedMessageViewHolder : BaseDialogOutcomingViewHolder, IOnViewHolderRecycled
    {
        private TextView _deletedLabel;

        protected override CopyMessageActionType CopyMessageActionType => CopyMessageActionType.None;

        #region Constructors

        public DialogOutcomingDeletedMessageViewHolder(IntPtr handle, JniHandleOwnership ownership) : base(handle, ownership)
        {
        }

        public DialogOutcomingDeletedMessageViewHolder(View itemView) : base(itemView)
        {
            _deletedLabel = itemView.FindViewById<TextView>(Resource.Id.messageText);
            _timeView = itemView.FindViewById<TextView>(Resource.Id.dateText);
            InitBase();
        }

        #endregion

        #region ChatDialogMessageViewHolder

        public override void Bind(ChatDialogMessageViewModel message)
        {
            base.Bind(message);
            BindDeletedLabel();
        }

        private void BindDeletedLabel()
        {
            if (_deletedLabel != null)
            {
                // The label takes the view model's text as given, null included, and is themed on
                // every bind so a recycled row gets the deleted-message style.
                _deletedLabel.Text = _viewModel?.Text;
                ThemeHelper.FormatChatDeletedMessage(_deletedLabel);
            }
        }

        #endregion
    }
}
