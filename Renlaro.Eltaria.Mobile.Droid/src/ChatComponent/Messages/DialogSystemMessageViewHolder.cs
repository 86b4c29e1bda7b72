/*
 * Shows a system message in a RecyclerView row as plain text taken from the bound view model.
 */
using System;
using AndroidX.RecyclerView.Widget;
using Android.Views;
using Android.Widget;
using Eltaria.Mobile.Core.ViewModels.Chat.SubViewModels;

namespace Renlaro.Eltaria.Mobile.Droid.ChatComponent.Messages
{
    internal class DialogSystemMessageViewHolder : RecyclerView.ViewHolder
    {
        public DialogSystemMessageViewHolder(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer)
            : base(javaReference, transfer)
        { }

        /// <summary>
        /// Only the text view is looked up and kept here; the accessors and click listener
        /// arguments are not stored, and Bind replaces the text each time the row is reused.
        /// </summary>
        public DialogSystemMessageViewHolder(View itemView, MessageDefaultElementAccessors accessors, IChatMessageClickListener clickListener)
            : base(itemView)
        {
            Text = base.ItemView.FindViewById<TextView>(Resource.Id.system_text);
        }

        public void Bind(ChatDialogMessageViewModel message)
        {
            BindText(message.Text);
        }

        private void BindText(string text)
        {
            Text.Text = text;
        }

        public TextView Text { get; set; }
    }
}
