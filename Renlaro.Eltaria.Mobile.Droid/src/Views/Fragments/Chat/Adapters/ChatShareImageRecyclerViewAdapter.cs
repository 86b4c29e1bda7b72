/*
 * Feeds an Android RecyclerView for the image-sharing screen. Position 0 shows the image, followed
 * by up to three sections (private rooms, public rooms and members), and each section gets a
 * sub-header row only when its collection is non-empty. No positions are stored: every test
 * recomputes section boundaries from the current collection counts, so ItemCount, GetItemViewType,
 * OnBindViewHolder and the Bind helpers must all follow the same layout arithmetic. Changes to the
 * members and private-room collections become item-range notifications, and OnDestroyView detaches
 * those handlers.
 */
using System;
using System.Linq;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Chat.Models;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.ViewModels.Chat;
using Eltaria.Mobile.Core.ViewModels.Chat.SubViewModels;
using Eltaria.Mobile.EmbeddedResources;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Chat.Adapters
{
    public class ChatShareImageRecyclerViewAdapter : RecyclerView.Adapter
    {
        /// <summary>
        /// Each of these ids is both a view type returned by GetItemViewType and the layout
        /// inflated for it in OnCreateViewHolder, so changing one constant changes both.
        /// </summary>
        private const int ShareImageLayoutId = 2131427572;
        private const int ShareSubHeaderLayoutId = 2131427577;
        private const int ShareRoomLayoutId = 2131427571;
        private const int ShareUserLayoutId = 2131427578;
        private const int FallbackLayoutId = 2131427491;

        /// <summary>
        /// Supplies the image and the three collections, and is read again on every count and
        /// position test.
        /// </summary>
        private ChatShareImageViewModel _viewModel;
        /// <summary>
        /// Handed to the dialog and user holders so their rows can report clicks.
        /// </summary>
        private IChatShareLinkClickListener _clickListener;
        /// <summary>
        /// One image row plus, for each non-empty collection, one heading and its items. For
        /// example, 2 private rooms, 3 public rooms and 4 members give 1 + 3 + 4 + 5 = 13; with all
        /// three collections empty the count is 1.
        /// </summary>
        public override int ItemCount
        {
            get
            {
                var itemCount = 1;

                if (_viewModel.PrivateRooms.Safe().Any())
                {
                    itemCount += 1 + _viewModel.PrivateRooms.Safe().Count;
                }

                if (_viewModel.PublicRooms.Safe().Any())
                {
                    itemCount += 1 + _viewModel.PublicRooms.Safe().Count;
                }

                if (_viewModel.Members.Safe().Any())
                {
                    itemCount += 1 + _viewModel.Members.Safe().Count;
                }

                return itemCount;
            }
        }

        /// <summary>
        /// Only Members and PrivateRooms are observed; the same two handlers are removed in
        /// OnDestroyView.
        /// </summary>
        public ChatShareImageRecyclerViewAdapter(ChatShareImageViewModel viewModel,
                                                 IChatShareLinkClickListener clickListener)
        {
            _viewModel = viewModel;
            _viewModel.Members.CollectionChanged += OnMembersCollectionChanged;
            _viewModel.PrivateRooms.CollectionChanged += OnDialogsCollectionChanged;
            _clickListener = clickListener;
        }

        /// <summary>
        /// Position 1 is always the first heading, whichever section happens to come first.
        /// </summary>
        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            switch (position)
            {
                case 0:
                    BindImage(holder, _viewModel.ImageFile);
                    break;
                case 1:
                    BindFirstSubHeader(holder);
                    break;

                default:
                    // The heading tests run before the item-range tests, so a position that also
                    // satisfies a later range test is bound as a heading; GetItemViewType uses the
                    // same order.
                    if (IsPublicRoomsSubHeader(position))
                    {
                        BindSubHeader(holder, ChatStrings.TxtDiscussionGroupsTitle);
                    }
                    else if (IsUsersSubHeader(position))
                    {
                        BindSubHeader(holder, ChatStrings.TxtShareLinkUserslabel);
                    }
                    else if (IsPrivateDialogView(position))
                    {
                        BindPrivateDialog(holder, position);
                    }
                    else if (IsPublicDialogView(position))
                    {
                        BindPublicDialog(holder, position);
                    }
                    else if (IsUserView(position))
                    {
                        BindUser(holder, position);
                    }

                    break;
            }
        }

        /// <summary>
        /// User rows begin after the image, each earlier non-empty section with its heading, and
        /// the users heading. With 2 private and 3 public rooms the test is position &gt; 1 + 2 + 1
        /// + 3 + 1 = 8, so users start at 9.
        /// </summary>
        private bool IsUserView(int position)
        {
            if (!_viewModel.Members.Safe().Any()) return false;
            if (_viewModel.PrivateRooms.Safe().Any())
            {
                if (_viewModel.PublicRooms.Safe().Any())
                {
                    return position > 1 + _viewModel.PrivateRooms.Safe().Count() + 1 +
                           _viewModel.PublicRooms.Safe().Count() + 1 &&
                           position <= ItemCount;
                }

                return position > 1 + _viewModel.PrivateRooms.Safe().Count() + 1 && position <= ItemCount;
            }

            if (_viewModel.PublicRooms.Safe().Any())
            {
                return position > 1 + _viewModel.PublicRooms.Safe().Count() + 1 && position <= ItemCount;
            }

            return position > 1 && position <= ItemCount;
        }

        /// <summary>
        /// With 2 private rooms the public heading sits at 1 + 2 + 1 = 4; without private rooms it
        /// is the first heading, at 1.
        /// </summary>
        private bool IsPublicRoomsSubHeader(int position)
        {
            if (!_viewModel.PublicRooms.Safe().Any()) return false;
            if (_viewModel.PrivateRooms.Safe().Any())
            {
                return position == 1 + _viewModel.PrivateRooms.Count() + 1;
            }

            return position == 1;
        }

        /// <summary>
        /// Uses the same tally as IsUserView: with 2 private and 3 public rooms the users heading
        /// is at 8, and with no rooms it is at 1.
        /// </summary>
        private bool IsUsersSubHeader(int position)
        {
            if (!_viewModel.Members.Safe().Any()) return false;
            if (_viewModel.PrivateRooms.Safe().Any())
            {
                if (_viewModel.PublicRooms.Safe().Any())
                {
                    return position == 1 + _viewModel.PrivateRooms.Count() + 1 + _viewModel.PublicRooms.Count() + 1;
                }

                return position == 1 + _viewModel.PrivateRooms.Count() + 1;
            }

            if (_viewModel.PublicRooms.Safe().Any())
            {
                return position == 1 + _viewModel.PublicRooms.Count() + 1;
            }

            return position == 1;
        }

        /// <summary>
        /// When private rooms exist they always form the first section, so their rows begin at 2,
        /// right after the heading at 1.
        /// </summary>
        private bool IsPrivateDialogView(int position)
        {
            if (!_viewModel.PrivateRooms.Safe().Any()) return false;
            return position > 1 && position <= 1 + _viewModel.PrivateRooms.Safe().Count() + 1;
        }

        /// <summary>
        /// The public bounds move down by the private section's rows plus its heading when that
        /// section exists.
        /// </summary>
        private bool IsPublicDialogView(int position)
        {
            if (!_viewModel.PublicRooms.Safe().Any()) return false;
            if (_viewModel.PrivateRooms.Safe().Any())
            {
                return position > 1 + _viewModel.PrivateRooms.Safe().Count() + 1 &&
                       position <= 1 + _viewModel.PrivateRooms.Safe().Count() + 1 + _viewModel.PublicRooms.Safe().Count() + 1;
            }

            return position > 1 &&
                   position <= 1 + _viewModel.PublicRooms.Safe().Count();
        }

        /// <summary>
        /// Picks the label of the first non-empty section, checked in the order recent dialogs,
        /// discussion groups, then users.
        /// </summary>
        private void BindFirstSubHeader(RecyclerView.ViewHolder holder)
        {
            if (_viewModel.PrivateRooms.Safe().Any())
            {
                BindSubHeader(holder, ChatStrings.TxtShareLinkRecentDialogLabel);
                return;
            }

            if (_viewModel.PublicRooms.Safe().Any())
            {
                BindSubHeader(holder, ChatStrings.TxtDiscussionGroupsTitle);
                return;
            }

            BindSubHeader(holder, ChatStrings.TxtShareLinkUserslabel);
        }

        /// <summary>
        /// Because the view type is itself a layout id, it is inflated directly. Any other type,
        /// including the fallback, inflates a view but returns no holder (null).
        /// </summary>
        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            var itemView = LayoutInflater.From(parent.Context).Inflate(viewType, parent, false);

            switch (viewType)
            {
                case ShareImageLayoutId:
                    return new ViewHolders.ChatShareImageViewHolder(itemView);

                case ShareSubHeaderLayoutId:
                    return new ViewHolders.ChatShareSubHeaderViewHolder(itemView);

                case ShareRoomLayoutId:
                    return new ViewHolders.ChatShareDialogViewHolder(itemView, _clickListener);

                case ShareUserLayoutId:
                    return new ViewHolders.ChatShareUserViewHolder(itemView, _clickListener);
            }

            return null;
        }

        /// <summary>
        /// Returns the fallback id when none of the position tests claims the position.
        /// </summary>
        public override int GetItemViewType(int position)
        {
            if (position == 0)
            {
                return ShareImageLayoutId;
            }

            if (position == 1 ||
                IsPublicRoomsSubHeader(position) ||
                IsUsersSubHeader(position))
            {
                return ShareSubHeaderLayoutId;
            }

            if (IsPrivateDialogView(position) || IsPublicDialogView(position))
            {
                return ShareRoomLayoutId;
            }

            if (IsUserView(position))
            {
                return ShareUserLayoutId;
            }

            return FallbackLayoutId;
        }

        /// <summary>
        /// The casts in these Bind helpers depend on GetItemViewType having chosen the matching
        /// layout, which makes OnCreateViewHolder build the expected holder type.
        /// </summary>
        private void BindImage(RecyclerView.ViewHolder holder, global::Eltaria.Mobile.Core.ViewModels.Upload.UploadImageViewModel viewModel)
        {
            var vh = (ViewHolders.ChatShareImageViewHolder)holder;
            vh.Bind(viewModel);
        }

        private void BindSubHeader(RecyclerView.ViewHolder holder, string label)
        {
            var vh = (ViewHolders.ChatShareSubHeaderViewHolder)holder;
            vh.Bind(label);
        }

        /// <summary>
        /// Offsets by the image and heading rows, so position 2 binds element 0.
        /// </summary>
        private void BindPrivateDialog(RecyclerView.ViewHolder holder, int position)
        {
            var vh = (ViewHolders.ChatShareDialogViewHolder)holder;
            var dialog = _viewModel.PrivateRooms.Safe().ElementAt(position - 2);
            vh.Bind(dialog);
        }

        /// <summary>
        /// index is the position of the first public room. With 2 private rooms it is 2 + 2 + 1 =
        /// 5, so position 5 binds element 0; without private rooms it is 2.
        /// </summary>
        private void BindPublicDialog(RecyclerView.ViewHolder holder, int position)
        {
            var vh = (ViewHolders.ChatShareDialogViewHolder)holder;
            int index = 0;
            if (_viewModel.PrivateRooms.Safe().Any())
            {
                index = 2 + _viewModel.PrivateRooms.Safe().Count() + 1;
            }
            else
            {
                index = 2;
            }

            var room = _viewModel.PublicRooms.Safe().ElementAt(position - index);
            vh.Bind(room);
        }

        private void BindUser(RecyclerView.ViewHolder holder, int position)
        {
            var vh = (ViewHolders.ChatShareUserViewHolder)holder;
            var user = _viewModel.Members.Safe().ElementAt(position - MembersStartPosition());
            vh.Bind(user);
        }

        /// <summary>
        /// With 2 private and 3 public rooms this gives 2 + 3 + 4 = 9, one past the users heading
        /// at 8.
        /// </summary>
        private int MembersStartPosition()
        {
            var start = 2;
            if (_viewModel.PrivateRooms.Safe().Any()) start += _viewModel.PrivateRooms.Safe().Count() + 1;
            if (_viewModel.PublicRooms.Safe().Any()) start += _viewModel.PublicRooms.Safe().Count() + 1;
            return start;
        }

        /// <summary>
        /// Detaches the collection handlers; while they are attached, the view model's collections
        /// keep references to this adapter.
        /// </summary>
        public void OnDestroyView()
        {
            _viewModel.Members.CollectionChanged -= OnMembersCollectionChanged;
            _viewModel.PrivateRooms.CollectionChanged -= OnDialogsCollectionChanged;
        }


        /// <summary>
        /// The handler runs after Members has changed, so counts and MembersStartPosition already
        /// reflect the new contents.
        /// </summary>
        private void OnMembersCollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            try
            {
                switch (e.Action)
                {
                    case System.Collections.Specialized.NotifyCollectionChangedAction.Add:
                        // The range passed on is the collection's indices shifted to adapter
                        // positions, including the heading when the section first appears.
                        var start = MembersStartPosition() + e.NewStartingIndex;
                        // Equal counts mean the collection was empty before this add, so the
                        // heading is inserted too, one position earlier. With 2 private rooms, no
                        // public rooms and 3 members added to an empty list, start is 2 + 3 = 5
                        // and the call is NotifyItemRangeInserted(4, 4), covering the heading at 4
                        // and rows 5–7.
                        if (_viewModel.Members.Safe().Count() == e.NewItems.Count)
                        {
                            NotifyItemRangeInserted(start - 1, e.NewItems.Count + 1);
                        }
                        else
                        {
                            NotifyItemRangeInserted(start, e.NewItems.Count);
                        }

                        break;

                    case System.Collections.Specialized.NotifyCollectionChangedAction.Move:
                        // Each moved item is reported as a separate move, pair by pair in order,
                        // using the event's starting indices plus the item's offset.
                        for (int i = 0; i < e.NewItems.Count; i++)
                        {
                            var oldIndex = e.OldStartingIndex + i;
                            var newIndex = e.NewStartingIndex + i;
                            NotifyItemMoved(oldIndex, newIndex);
                        }

                        break;

                    case System.Collections.Specialized.NotifyCollectionChangedAction.Replace:
                        var inStart = e.NewStartingIndex;
                        NotifyItemRangeChanged(inStart, e.NewItems.Count);

                        break;

                    case System.Collections.Specialized.NotifyCollectionChangedAction.Remove:
                        // If members remain, only the removed rows go. If the section is now
                        // empty, its heading at removeStart - 1 goes as well: removing the last
                        // member at index 0 with the start at 9 removes positions 8–9.
                        var removeStart = MembersStartPosition() + e.OldStartingIndex;
                        if (_viewModel.Members.Safe().Any())
                        {
                            NotifyItemRangeRemoved(removeStart, e.OldItems.Count);
                        }
                        else
                        {
                            NotifyItemRangeRemoved(removeStart - 1, e.OldItems.Count + 1);
                        }

                        break;

                    case System.Collections.Specialized.NotifyCollectionChangedAction.Reset:
                        // A reset carries no range, so every row is rebound.
                        NotifyDataSetChanged();
                        break;
                }
            }
            catch (Exception ex)
            {
                // Any exception raised while notifying is reported to the app logger and not
                // rethrown.
                AppLogger.Instance.TrackException(ex);
            }
        }

        private void OnDialogsCollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            try
            {
                switch (e.Action)
                {
                    case System.Collections.Specialized.NotifyCollectionChangedAction.Add:
                        // The private-room section is always first, so its rows start at fixed
                        // position 2.
                        var start = 2 + e.NewStartingIndex;
                        // Equal counts mean the list was empty before this add, so the heading at
                        // 1 is inserted as well. Adding 2 rooms to an empty list calls
                        // NotifyItemRangeInserted(1, 3).
                        if (_viewModel.PrivateRooms.Safe().Count() == e.NewItems.Count)
                        {
                            NotifyItemRangeInserted(start - 1, e.NewItems.Count + 1);
                        }
                        else
                        {
                            NotifyItemRangeInserted(start, e.NewItems.Count);
                        }
                        break;

                    case System.Collections.Specialized.NotifyCollectionChangedAction.Move:
                        for (int i = 0; i < e.NewItems.Count; i++)
                        {
                            var oldIndex = e.OldStartingIndex + i;
                            var newIndex = e.NewStartingIndex + i;
                            NotifyItemMoved(oldIndex, newIndex);
                        }

                        break;

                    case System.Collections.Specialized.NotifyCollectionChangedAction.Replace:
                        var inStart = e.NewStartingIndex;
                        NotifyItemRangeChanged(inStart, e.NewItems.Count);

                        break;

                    case System.Collections.Specialized.NotifyCollectionChangedAction.Remove:
                        // If the list is now empty, the heading at 1 is removed too. Removing the
                        // only room at index 0 gives removeStart 2 and a removal of positions 1–2.
                        var removeStart = 2 + e.OldStartingIndex;
                        if (_viewModel.PrivateRooms.Safe().Any())
                        {
                            NotifyItemRangeRemoved(removeStart, e.OldItems.Count);
                        }
                        else
                        {
                            NotifyItemRangeRemoved(removeStart - 1, e.OldItems.Count + 1);
                        }

                        break;

                    case System.Collections.Specialized.NotifyCollectionChangedAction.Reset:
                        NotifyDataSetChanged();
                        break;
                }
            }
            catch (Exception ex)
            {
                AppLogger.Instance.TrackException(ex);
            }
        }

        /// <summary>
        /// After the base handling, a holder that implements IOnViewHolderRecycled is notified
        /// through OnRecycled.
        /// </summary>
        public override void OnViewRecycled(Java.Lang.Object holder)
        {
            base.OnViewRecycled(holder);
            if (holder is Renlaro.Eltaria.Mobile.Droid.Models.IOnViewHolderRecycled viewHolder)
            {
                viewHolder.OnRecycled();
            }
        }
    }
}
