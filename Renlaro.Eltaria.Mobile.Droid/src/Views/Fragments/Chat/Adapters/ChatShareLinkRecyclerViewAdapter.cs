/*
 * Builds the rows of a link-sharing list shown in a RecyclerView, drawing on a view model that
 * holds three observable collections: private rooms, public rooms and members. The first rows are
 * fixed: a preview at 0, an edit-text row at 1 and a separator at 2. Each non-empty collection
 * then gets a sub-header followed by its rows, in the order private rooms, public rooms, members.
 * GetItemViewType and OnBindViewHolder map a position to its section through predicate methods
 * that recompute offsets from the current counts, and OnCreateViewHolder inflates the layout whose
 * id is the view type. Collection-change handlers turn collection indices into adapter positions,
 * and OnDestroyView removes the subscriptions that the constructor adds.
 */
using System;
using System.Linq;
using Android.Views;
using Renlaro.Eltaria.Mobile.Droid.Models;
using Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Chat.Models;
using Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Chat.ViewHolders;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.ViewModels.Chat;
using Eltaria.Mobile.Core.ViewModels.Chat.SubViewModels;
using Eltaria.Mobile.Core.ViewModels.SubViewModels;
using Eltaria.Mobile.EmbeddedResources;
using AndroidX.RecyclerView.Widget;
using Eltaria.Mobile.Core.ViewModels.SubViewModels.Pickers;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Chat.Adapters;

public class ChatShareLinkRecyclerViewAdapter : RecyclerView.Adapter
{
    /// <summary>
    /// Shared source of all row counts and offsets; every position calculation reads its
    /// collections live, so the counts must match what RecyclerView was last notified of.
    /// </summary>
    private readonly ChatShareLinkViewModel _viewModel;
    /// <summary>
    /// Passed to the dialog and user view holders at creation.
    /// </summary>
    private readonly IChatShareLinkClickListener _clickListener;

    #region Computed Properties

    public override int ItemCount
    {
        get
        {
            // The three fixed rows. Each non-empty section adds one header plus its items; for
            // example 2 private rooms, no public rooms and 3 members give 3 + 3 + 4 = 10 rows.
            // With all collections empty only the fixed rows remain and position 3 does not exist.
            int count = 3;
            if (_viewModel.PrivateRooms.Safe().Any())
            {
                count += 1 + _viewModel.PrivateRooms.Safe().Count;
            }
            if (_viewModel.PublicRooms.Safe().Any())
            {
                count += 1 + _viewModel.PublicRooms.Safe().Count;
            }
            if (_viewModel.Members.Safe().Any())
            {
                count += 1 + _viewModel.Members.Safe().Count;
            }
            return count;
        }
    }

    #endregion

    #region Constructors

    public ChatShareLinkRecyclerViewAdapter(ChatShareLinkViewModel viewModel, IChatShareLinkClickListener clickListener)
    {
        _viewModel = viewModel;
        // The three collections are dereferenced directly here, so they must be non-null when the
        // adapter is built. These handlers keep the adapter reachable from the view model until
        // OnDestroyView detaches them.
        _viewModel.Members.CollectionChanged += OnMembersCollectionChanged;
        _viewModel.PrivateRooms.CollectionChanged += OnDialogsCollectionChanged;
        _viewModel.PublicRooms.CollectionChanged += OnPublicRoomsCollectionChanged;
        _clickListener = clickListener;
    }

    #endregion

    #region Base Method

    public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
    {
        // Position 3 is always the first sub-header, whichever section comes first. Positions 1
        // and 2 fall into the default branch, where no predicate matches, so nothing is bound
        // there; the edit-text row is bound once at creation instead.
        switch (position)
        {
            case 0:
                BindPreview(holder, _viewModel.LinkPreviewViewModel);
                break;
            case 3:
                BindFirstSubHeader(holder);
                break;
            default:
            {
                // The header checks must run before the row checks: the upper bounds in
                // IsPrivateDialogView and IsPublicDialogView include the position of the following
                // header.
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
    }
    
    /// <summary>
    /// Member rows start after the fixed rows, the first header and the rows and headers of any
    /// non-empty room sections. For example, with 2 private and 1 public room, the public header is
    /// at 6, the users header at 8 and member rows begin at 9.
    /// </summary>
    private bool IsUserView(int position)
    {
        if (!_viewModel.Members.Safe().Any())
        {
            return false;
        }
        
        if (_viewModel.PrivateRooms.Safe().Any())
        {
            if (_viewModel.PublicRooms.Safe().Any())
            {
                return position > 3 + _viewModel.PrivateRooms.Safe().Count() + 1 + _viewModel.PublicRooms.Safe().Count() + 1 && position <= ItemCount;
            }
            return position > 3 + _viewModel.PrivateRooms.Safe().Count() + 1 && position <= ItemCount;
        }
        else if (_viewModel.PublicRooms.Safe().Any())
        {
            return position > 3 + _viewModel.PublicRooms.Safe().Count() + 1 && position <= ItemCount;
        }
        
        return position > 3 && position <= ItemCount;
    }

    private bool IsPublicRoomsSubHeader(int position)
    {
        if (!_viewModel.PublicRooms.Safe().Any())
        {
            return false;
        }
        
        // With private rooms present, the public header follows them at 4 + private count;
        // otherwise it takes position 3.
        return _viewModel.PrivateRooms.Safe().Any() ? position == 3 + _viewModel.PrivateRooms.Count() + 1 : position == 3;
    }

    private bool IsUsersSubHeader(int position)
    {
        if (!_viewModel.Members.Safe().Any())
        {
            return false;
        }
        
        if (_viewModel.PrivateRooms.Safe().Any())
        {
            // The sums count the fixed rows, the earlier headers and the room rows. With 2 private
            // and 1 public room this gives 2 + 2 + 1 + 1 + 1 + 1 = 8.
            return _viewModel.PublicRooms.Safe().Any() ? position == 2 + _viewModel.PrivateRooms.Count() + 1 + _viewModel.PublicRooms.Count() + 1 + 1 : position == 2 + _viewModel.PrivateRooms.Count() + 1 + 1;
        }

        return _viewModel.PublicRooms.Safe().Any() ? position == 2 + _viewModel.PublicRooms.Count() + 1 + 1 : position == 3;
    }

    private bool IsPrivateDialogView(int position)
    {
        if (!_viewModel.PrivateRooms.Safe().Any())
        {
            return false;
        }

        // Private rooms, when present, are always the first section, so their rows start at 4.
        return position > 3 && position <= 3 + _viewModel.PrivateRooms.Safe().Count() + 1;
    }
    
    private bool IsPublicDialogView(int position)
    {
        if (!_viewModel.PublicRooms.Safe().Any())
        {
            return false;
        }

        if (_viewModel.PrivateRooms.Safe().Any())
        {
            return position > 3 + _viewModel.PrivateRooms.Safe().Count() + 1 && position <= 3 + _viewModel.PrivateRooms.Safe().Count() + 1 + _viewModel.PublicRooms.Safe().Count() + 1;
        }

        // With no private rooms, public rows follow the header at 3, filling 4 through 3 + public
        // count.
        return position > 3 && position <= 3 + _viewModel.PublicRooms.Safe().Count();
    }

    /// <summary>
    /// Picks the label for position 3 from the first non-empty section.
    /// </summary>
    private void BindFirstSubHeader(RecyclerView.ViewHolder holder)
    {
        if (_viewModel.PrivateRooms.Safe().Any())
        {
            BindSubHeader(holder, ChatStrings.TxtShareLinkRecentDialogLabel);
        }
        else if (_viewModel.PublicRooms.Safe().Any())
        {
            BindSubHeader(holder, ChatStrings.TxtDiscussionGroupsTitle);
        }
        else
        {
            BindSubHeader(holder, ChatStrings.TxtShareLinkUserslabel);
        }
    }
    
    #endregion
    
    #region Create View Holder

    public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
    {
        // View types are layout resource ids, so the inflated layout is chosen directly by
        // viewType.
        View view = LayoutInflater.From(parent.Context).Inflate(viewType, parent, false);
        switch (viewType)
        {
            case Resource.Layout.ChatShareLinkPreviewItemView:
                return new ChatShareLinkPreviewViewHolder(view);
            case Resource.Layout.ChatShareLinkEditTextItemView:
                // The edit-text row is bound to the whole view model here, once, because
                // OnBindViewHolder binds nothing at position 1.
                ChatShareLinkEditTextViewHolder holder = new(view);
                holder.Bind(_viewModel);
                return holder;
            case Resource.Layout.ChatShareSeparatorItemView:
                return new ChatShareSeparatorViewHolder(view);
            case Resource.Layout.ChatShareSubHeaderItemView:
                return new ChatShareSubHeaderViewHolder(view);
            case Resource.Layout.ChatShareDialogItemView:
                return new ChatShareDialogViewHolder(view, _clickListener);
            case Resource.Layout.ChatShareUserItemView:
                return new ChatShareUserViewHolder(view, _clickListener);
            default:
            {
                return null;
            }
        }
    }

    #endregion

    #region Get Item View Type

    public override int GetItemViewType(int position)
    {
        switch (position)
        {
            case 0:
                return Resource.Layout.ChatShareLinkPreviewItemView;
            case 1:
                return Resource.Layout.ChatShareLinkEditTextItemView;
            case 2:
                return Resource.Layout.ChatShareSeparatorItemView;
            default:
            {
                // Returns the same layout-id values that OnCreateViewHolder switches on.
                if (position == 3 || IsPublicRoomsSubHeader(position) || IsUsersSubHeader(position))
                {
                    return Resource.Layout.ChatShareSubHeaderItemView;
                }

                if (IsPrivateDialogView(position) || IsPublicDialogView(position))
                {
                    return Resource.Layout.ChatShareDialogItemView;
                }

                if (IsUserView(position))
                {
                    return Resource.Layout.ChatShareUserItemView;
                }
                
                return 2131427491;
            }
        }
    }

    #endregion
    
    #region Binding

    private void BindPreview(RecyclerView.ViewHolder holder, LinkPreviewViewModel viewModel)
    {
        ((ChatShareLinkPreviewViewHolder)holder).Bind(viewModel);
    }

    private void BindSubHeader(RecyclerView.ViewHolder holder, string label)
    {
        ((ChatShareSubHeaderViewHolder)holder).Bind(label);
    }
    
    private void BindPrivateDialog(RecyclerView.ViewHolder holder, int position)
    {
        ChatShareDialogViewHolder privateDialogViewHolder = (ChatShareDialogViewHolder)holder;
        // The first private room sits at position 4, so its index is position - 4.
        ChatShareDialogItemViewModel viewModel = _viewModel.PrivateRooms.Safe().ElementAt(position - 4);
        privateDialogViewHolder.Bind(viewModel);
    }

    private void BindPublicDialog(RecyclerView.ViewHolder holder, int position)
    {
        ChatShareDialogViewHolder publicDialogViewHolder = (ChatShareDialogViewHolder)holder;
        int offset;
        if (_viewModel.PrivateRooms.Safe().Any())
        {
            // Skips the private rows and the public header; with 2 private rooms, position 7 maps
            // to public index 0.
            offset = 4 + _viewModel.PrivateRooms.Safe().Count() + 1;
        }
        else
        {
            offset = 4;
        }
        ChatShareDialogItemViewModel viewModel = _viewModel.PublicRooms.Safe().ElementAt(position - offset);
        publicDialogViewHolder.Bind(viewModel);
    }

    private void BindUser(RecyclerView.ViewHolder holder, int position)
    {
        ChatShareUserViewHolder userViewHolder = (ChatShareUserViewHolder)holder;
        int offset;
        if (_viewModel.PrivateRooms.Safe().Any())
        {
            // The offset is the position of the first member row. With 2 private and 1 public room
            // it is 4 + 2 + 1 + 1 + 1 = 9, so position 9 maps to member 0.
            offset = _viewModel.PublicRooms.Safe().Any() ? 4 + _viewModel.PrivateRooms.Safe().Count() + 1 + _viewModel.PublicRooms.Safe().Count() + 1 : 4 + _viewModel.PrivateRooms.Safe().Count() + 1;
        }
        else if (_viewModel.PublicRooms.Safe().Any())
        {
            offset = 4 + _viewModel.PublicRooms.Safe().Count() + 1;
        }
        else
        {
            offset = 4;
        }
        ChatShareUserItemViewModel viewModel = _viewModel.Members.Safe().ElementAt(position - offset);
        userViewHolder.Bind(viewModel);
    }

    #endregion

    #region Destroying

    /// <summary>
    /// Must be called by the owning view when it is torn down; the adapter does not unsubscribe on
    /// its own.
    /// </summary>
    public void OnDestroyView()
    {
        _viewModel.Members.CollectionChanged -= OnMembersCollectionChanged;
        _viewModel.PrivateRooms.CollectionChanged -= OnDialogsCollectionChanged;
        _viewModel.PublicRooms.CollectionChanged -= OnPublicRoomsCollectionChanged;
    }

    #endregion
    
    #region CollectionChanged Callbacks

    private void OnPublicRoomsCollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
    {
        // Public-room changes shift the users section as well, so the whole list is refreshed
        // instead of a range.
        NotifyDataSetChanged();
    }
    
    private void OnMembersCollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
    {
        try
        {
            // Member rows are the last rows of the list.
            int membersStart = ItemCount - _viewModel.Members.Safe().Count;
            // This handler runs after the collection has changed, so membersStart and the counts
            // below describe the new state.
            switch (e.Action)
            {
                case System.Collections.Specialized.NotifyCollectionChangedAction.Add:
                    // If the new count equals the number added, the collection was empty before
                    // and its header row appears too. The insert then starts one row earlier, on
                    // the header. For example, with no rooms, adding 2 members gives membersStart
                    // 4 and inserts 3 rows at 3.
                    int addedHeaderRows = _viewModel.Members.Safe().Count == e.NewItems.Count ? 1 : 0;
                    NotifyItemRangeInserted(membersStart + e.NewStartingIndex - addedHeaderRows, e.NewItems.Count + addedHeaderRows);
                    break;
                case System.Collections.Specialized.NotifyCollectionChangedAction.Move:
                    // One move notification is sent per item, shifting both indices by
                    // membersStart.
                    for (int offset = 0; offset < e.NewItems.Count; offset++)
                    {
                        var oldIndex = membersStart + e.OldStartingIndex + offset;
                        var newIndex = membersStart + e.NewStartingIndex + offset;
                        NotifyItemMoved(oldIndex, newIndex);
                    }
                    break;
                case System.Collections.Specialized.NotifyCollectionChangedAction.Replace:
                    NotifyItemRangeChanged(membersStart + e.NewStartingIndex, e.NewItems.Count);
                    break;
                case System.Collections.Specialized.NotifyCollectionChangedAction.Remove:
                    // When the last member goes, ItemCount no longer counts the header, so
                    // membersStart already points at the header row and the removal grows by one.
                    // For example, with no rooms, removing the only member removes positions 3 and
                    // 4.
                    int removedHeaderRows = _viewModel.Members.Safe().Any() ? 0 : 1;
                    NotifyItemRangeRemoved(membersStart + e.OldStartingIndex, e.OldItems.Count + removedHeaderRows); 
                    break;
                case System.Collections.Specialized.NotifyCollectionChangedAction.Reset:
                    NotifyDataSetChanged();
                    break;
            }
        }
        catch (Exception ex)
        {
            // Failures are logged and swallowed, so a bad index never reaches the caller; the list
            // may then stay out of step until the next full refresh.
            AppLogger.Instance.TrackException(ex);
        }
    }
    
    /// <summary>
    /// Private rooms always start at position 4, so no offset from other sections is needed.
    /// </summary>
    private void OnDialogsCollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
    {
        try
        {
            switch (e.Action)
            {
                case System.Collections.Specialized.NotifyCollectionChangedAction.Add:
                    // When the collection was empty before, the new header takes position 3 and
                    // the existing first header moves down to follow the new rows.
                    int addedHeaderRows = _viewModel.PrivateRooms.Safe().Count == e.NewItems.Count ? 1 : 0;
                    NotifyItemRangeInserted(4 + e.NewStartingIndex - addedHeaderRows, e.NewItems.Count + addedHeaderRows);
                    break;
                case System.Collections.Specialized.NotifyCollectionChangedAction.Move:
                    for (int offset = 0; offset < e.NewItems.Count; offset++)
                    {
                        var oldIndex = 4 + e.OldStartingIndex + offset;
                        var newIndex = 4 + e.NewStartingIndex + offset;
                        NotifyItemMoved(oldIndex, newIndex);
                    }
                    break;
                case System.Collections.Specialized.NotifyCollectionChangedAction.Replace:
                    NotifyItemRangeChanged(4 + e.NewStartingIndex, e.NewItems.Count);
                    break;
                case System.Collections.Specialized.NotifyCollectionChangedAction.Remove:
                    int removedHeaderRows = _viewModel.PrivateRooms.Safe().Any() ? 0 : 1;
                    // Unlike the member case, the start position is fixed at 4, so one is
                    // subtracted to include the header at 3 once the last private room is removed.
                    NotifyItemRangeRemoved(4 + e.OldStartingIndex - removedHeaderRows, e.OldItems.Count + removedHeaderRows); 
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
    
    #endregion
    
    #region ViewHolder Callback
    
    public override void OnViewRecycled(Java.Lang.Object holder)
    {
        base.OnViewRecycled(holder);
        // Lets view holders that implement the callback release their own state when RecyclerView
        // recycles them.
        if (holder is IOnViewHolderRecycled recycler)
        {
            recycler.OnRecycled();
        }
    }

    #endregion
}
