/*
 * Feeds a RecyclerView from an observable collection of chat dialog view models, one row per item,
 * and every row uses the same join-group holder layout. GetItemViewType returns that layout's
 * resource id, and OnCreateViewHolder inflates it directly as the viewType. Each holder it creates
 * gets the shared click listener. When RecyclerView recycles a row, any holder implementing
 * IOnViewHolderRecycled gets OnRecycled so it can drop per-row state.
 */
using System;
using System.Linq;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using Renlaro.Eltaria.Mobile.Droid.Models;
using Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Chat.Models;
using Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Chat.ViewHolders;
using MvvmCross.ViewModels;
using Eltaria.Mobile.Core.ViewModels.SubViewModels.Chat;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Chat.Adapters
{
    public class ChatJoinGroupFragmentAdapter : RecyclerView.Adapter
    {
        private IChatJoinGroupClickListener _clickListener;
        private MvxObservableCollection<ChatDialogViewModel> _groups;

        public ChatJoinGroupFragmentAdapter(MvxObservableCollection<ChatDialogViewModel> groups, IChatJoinGroupClickListener clickListener)
        {
            _groups = groups;
            _clickListener = clickListener;
        }

        /// <summary>
        /// Uses LINQ Count() over the observable collection, so the row count follows the
        /// collection's current size.
        /// </summary>
        public override int ItemCount => _groups.Count();

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            var item = _groups.ElementAt(position);
            (holder as ChatJoinGroupViewHolder).Bind(item);
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            // The viewType received here is a layout resource id from GetItemViewType, so it can
            // be passed straight to Inflate.
            return new ChatJoinGroupViewHolder(LayoutInflater.From(parent.Context).Inflate(viewType, parent, false), _clickListener);
        }

        public override int GetItemViewType(int position)
        {
            return Resource.Layout.Holder_chat_join_group;
        }

        public void OnDestroyView()
        {

        }

        public override void OnViewRecycled(Java.Lang.Object holder)
        {
            base.OnViewRecycled(holder);

            if (holder is IOnViewHolderRecycled theHolder)
            {
                theHolder.OnRecycled();
            }
        }
    }
}
