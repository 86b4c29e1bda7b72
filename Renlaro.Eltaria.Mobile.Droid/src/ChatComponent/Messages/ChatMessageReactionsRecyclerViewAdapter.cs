/*
 * Shows a message's reactions as a RecyclerView list, binding each item from the reaction sequence
 * it was built with. The adapter passes itself to every holder as the click listener, and a click
 * on any item raises ItemClicked.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Runtime;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Core.ViewModels.Chat.SubViewModels;
using ChatDialogMessageReactionViewModel = Eltaria.Mobile.Core.ViewModels.SubViewModels.Reactions.ReactionViewModel;

namespace Renlaro.Eltaria.Mobile.Droid.ChatComponent.Messages
{
    public class ChatMessageReactionsRecyclerViewAdapter : RecyclerView.Adapter, View.IOnClickListener
    {
        private IEnumerable<ChatDialogMessageReactionViewModel> _reactions;

        /// <summary>
        /// The sequence is re-enumerated on each call; the adapter keeps no copy of its own.
        /// </summary>
        public override int ItemCount => _reactions.Safe().Count();

        public event EventHandler ItemClicked;

        public ChatMessageReactionsRecyclerViewAdapter(IEnumerable<ChatDialogMessageReactionViewModel> reactions)
        {
            _reactions = reactions;
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            // The adapter itself is handed to the holder as its click listener, so item clicks end
            // up in OnClick below.
            return new ChatMessageReactionViewHolder(LayoutInflater.From(parent.Context).Inflate(Resource.Layout.row_dialog_reaction_without_name_fixed, parent, false), this);
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            // ElementAt walks the sequence up to the position on every bind.
            var item = _reactions.ElementAt(position);

            ((ChatMessageReactionViewHolder)holder).Bind(item);
        }

        public void OnClick(View v)
        {
            // The event carries no position or reaction, so subscribers only learn that some item
            // was tapped; the sender is this adapter.
            ItemClicked?.Invoke(this, new EventArgs());
        }
    }
}
