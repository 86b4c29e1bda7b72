/*
 * Binds a section header row in the chat message list and shows the group's key as its date label.
 * The label is found through the id the accessors supply, so the inflated layout decides which
 * TextView is used.
 */
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Eltaria.Mobile.Core.ViewModels.Chat.Interfaces;
using System;

namespace Renlaro.Eltaria.Mobile.Droid.ChatComponent.Messages
{
    [global::Android.Runtime.Register("renlaro.eltaria.mobile.droid.chatcomponent.messages.DialogHeaderMessageViewHolder")]
    public class DialogHeaderMessageViewHolder : RecyclerView.ViewHolder
    {
        private IChatMessageClickListener _clickListener;

        public DialogHeaderMessageViewHolder(IntPtr handle, global::Android.Runtime.JniHandleOwnership ownership) : base(handle, ownership)
        {
        }

        public DialogHeaderMessageViewHolder(View itemView, MessageDefaultElementAccessors accessors, IChatMessageClickListener clickListener) : base(itemView)
        {
            _clickListener = clickListener;
            // The id comes from the accessors rather than a fixed resource, so this holder works
            // with any layout whose header label id is passed in.
            Date = itemView.FindViewById<TextView>(accessors.HeaderLabelId);
        }

        public void Bind(IMessageGroup sectionViewModel)
        {
            // The group's Key string is shown unchanged; this holder does no date formatting.
            Date.Text = sectionViewModel.Key;
        }

        public TextView Date { get; set; }
    }
}
