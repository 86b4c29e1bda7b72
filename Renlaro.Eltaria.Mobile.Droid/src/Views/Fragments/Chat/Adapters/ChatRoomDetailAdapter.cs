/*
 * Recycler adapter for the chat room detail list. Each row gets a ChatRoomDetailViewHolder that
 * receives the edit-participant command. OnCreateViewHolder builds a new binding context for each
 * holder and picks the static binding set for the row's view type, falling back to an empty set.
 * OnBindViewHolder runs the base binding first and then passes the command to the holder.
 */
using System.Collections.Generic;
using Android.Graphics.Drawables;
using Android.Views;
using Renlaro.Eltaria.Mobile.Droid.Helpers.Adapters.StaticBindableAdapter;
using Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Chat.ViewHolders;
using MvvmCross.Commands;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using Eltaria.Mobile.Core.ViewModels.Chat.SubViewModels;
using static AndroidX.RecyclerView.Widget.RecyclerView;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Chat.Adapters
{
    public class ChatRoomDetailAdapter : StaticBindableRecyclerAdapter
    {
        /// <summary>
        /// Public despite the underscore prefix. It is assigned once from the constructor and may
        /// hold null if the caller passed null.
        /// </summary>
        public IMvxAsyncCommand<ChatRoomDetailParticipantViewModel> _editParticipantCommand = null;

        public ChatRoomDetailAdapter(IMvxAndroidBindingContext bindingContext, IMvxAsyncCommand<ChatRoomDetailParticipantViewModel> editParticipantCommand, IDictionary<int, StaticBindingSet> staticBindingSet = null) :
            base(bindingContext, staticBindingSet)
        {
            _editParticipantCommand = editParticipantCommand;
        }

        public override ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            // Each holder gets its own binding context on the parent's context, reusing the
            // adapter's layout inflater holder.
            var bindingContext = new MvxAndroidBindingContext(parent.Context, this.BindingContext.LayoutInflaterHolder);
            // A view type with no registered set gets an empty StaticBindingSet, so the holder
            // always receives a non-null set.
            if(!StaticBindingSet.TryGetValue(viewType, out StaticBindingSet staticBindingSet))
            {
                staticBindingSet = new StaticBindingSet();
            }

            return new ChatRoomDetailViewHolder(this.InflateViewForHolder(parent, viewType, bindingContext), bindingContext, staticBindingSet);
        }

        public override void OnBindViewHolder(ViewHolder holder, int position)
        {
            base.OnBindViewHolder(holder, position);

            // Holders of other types get only the base binding and never see the command.
            if(holder is ChatRoomDetailViewHolder viewHolder)
            {
                viewHolder.Bind(_editParticipantCommand);
            }
        }
    }
}
