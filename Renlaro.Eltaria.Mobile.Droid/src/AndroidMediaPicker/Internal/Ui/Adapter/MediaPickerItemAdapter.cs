/*
 * Backs the media picker grid with a RecyclerView adapter over a cursor whose rows are either
 * local media or available remote media, depending on which constructor built it. GetItemViewType
 * splits capture rows from media rows. Media rows are bound into MediaGrid views through
 * PreBindMedia followed by a bind call, and SetCheckStatus draws each row's check state from the
 * shared SelectedMediaPickerItemCollection. Clicks come back from MediaGrid through
 * IOnMediaGridClickListener and change the collection, then NotifyCheckStateChanged rebinds all
 * rows and informs the registered check-state listener. The thumbnail size is computed from the
 * grid's span count and cached.
 */
using System.Collections.Generic;
using Android.Content;
using Android.Database;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Views;
using Android.Widget;
using Renlaro.Eltaria.Mobile.Droid.AndroidMediaPicker.Internal.Entity;
using Renlaro.Eltaria.Mobile.Droid.AndroidMediaPicker.Internal.Model;
using Renlaro.Eltaria.Mobile.Droid.AndroidMediaPicker.Internal.Ui.Widget;
using Renlaro.Eltaria.Mobile.Droid.AndroidMediaPicker.Ui;
using AndroidX.Core.Content;
using AndroidX.RecyclerView.Widget;
using Eltaria.Mobile.EmbeddedResources;

namespace Renlaro.Eltaria.Mobile.Droid.AndroidMediaPicker.Internal.Ui.Adapter
{
    public class MediaPickerItemAdapter : RecyclerViewCursorAdapter,
        MediaGrid.IOnMediaGridClickListener,
        View.IOnClickListener
    {
        /// <summary>
        /// View-type ids returned by GetItemViewType and matched in OnCreateViewHolder; any other
        /// value yields no holder.
        /// </summary>
        private const int ViewTypeCapture = 0x01;
        private const int ViewTypeMedia = 0x02;

        /// <summary>
        /// Shared selection state, read on every bind and changed on every accepted click; the
        /// adapter mutates it but does not create it.
        /// </summary>
        private readonly SelectedMediaPickerItemCollection _selectedCollection;
        private readonly Drawable _placeholder;

        private SelectionSpec _selectionSpec;

        private ICheckStateListener _checkStateListener;
        private IOnMediaClickListener _onMediaClickListener;

        private readonly RecyclerView _recyclerView;

        /// <summary>
        /// Cached thumbnail edge in pixels; 0 means not computed yet, so GetImageResize
        /// recalculates for as long as it stays 0.
        /// </summary>
        private int _imageResize;
        /// <summary>
        /// Fixed per instance: true parses rows as LocalMediaPickerItem and false as
        /// ParcelableAvailableMedia, both when binding and in RefreshSelection.
        /// </summary>
        private readonly bool _isLocalMediaPicker;


        /// <summary>
        /// Local-media mode starts with no cursor and takes its selection rules from the
        /// SelectionSpec singleton.
        /// </summary>
        public MediaPickerItemAdapter(Context context, SelectedMediaPickerItemCollection selectedCollection, RecyclerView recyclerView) 
            : base(null)
        {
            _isLocalMediaPicker = true;
            _selectionSpec = SelectionSpec.GetInstance();
            _selectedCollection = selectedCollection;
            _placeholder = new ColorDrawable(new Android.Graphics.Color(ContextCompat.GetColor(context, Resource.Color.media_grid_placeholder)));
            _recyclerView = recyclerView;
        }

        /// <summary>
        /// Available-media mode takes its rows from the given MatrixCursor and its selection rules
        /// from the given spec instead of the singleton.
        /// </summary>
        public MediaPickerItemAdapter(
            Context context, SelectedMediaPickerItemCollection selectedCollection,
            RecyclerView recyclerView, SelectionSpec selectionSpec, MatrixCursor cursor)
            : base(cursor)
        {
            _isLocalMediaPicker = false;
            var types = new List<MimeType>();
            types.AddRange(MimeType.OfImage());

            _selectionSpec = selectionSpec;
            _selectedCollection = selectedCollection;
            _placeholder = new ColorDrawable(new Android.Graphics.Color(ContextCompat.GetColor(context, Resource.Color.media_grid_placeholder)));
            _recyclerView = recyclerView;

        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            // Only the capture row gets the adapter as its click listener; OnClick then forwards
            // the tap to the context's capture handler.
            if (viewType == ViewTypeCapture)
            {
                CaptureViewHolder viewholder = new CaptureViewHolder(LayoutInflater.From(parent.Context).Inflate(Resource.Layout.item_photo_capture, parent, false));
                viewholder.ItemView.SetOnClickListener(this);
                return viewholder;
            }
            else if (viewType == ViewTypeMedia)
            {
                return new MediaViewHolder(LayoutInflater.From(parent.Context).Inflate(Resource.Layout.item_photo_grid_item, parent, false));
            }
            return null;
        }

        protected override void OnBindViewHolder(RecyclerView.ViewHolder holder, ICursor cursor)
        {
            // The cursor is read at its current row, which is taken as the row for this holder.
            if (holder is CaptureViewHolder)
            {
                var captureViewHolder = holder as CaptureViewHolder;
                if (captureViewHolder != null)
                {
                    // Android returns the left, top, right and bottom drawables, so the array
                    // always has four entries, which the SetCompoundDrawables call below indexes.
                    Drawable[] drawables = captureViewHolder.Hint.GetCompoundDrawables();
                    Android.Graphics.Color grayColor = new Android.Graphics.Color(ContextCompat.GetColor(captureViewHolder.ItemView.Context, Resource.Color.media_grid_capture_hint_color));
                    for (int i = 0; i < drawables.Length; ++i)
                    {
                        Drawable drawable = drawables[i];
                        if (drawable != null)
                        {
                            Drawable.ConstantState state = drawable.GetConstantState();
                            if (state != null)
                            {
                                // Mutate gives this copy its own state, so the tint does not leak
                                // into other drawables loaded from the same resource.
                                Drawable tintDrawable = state.NewDrawable().Mutate();
                                tintDrawable.SetTint(grayColor);
                                // SetCompoundDrawables uses each drawable's existing bounds, and a
                                // fresh copy from the constant state has empty bounds, so the copy
                                // takes over the original's bounds.
                                tintDrawable.Bounds = drawable.Bounds;
                                drawables[i] = tintDrawable;
                            }
                        }
                    }
                    captureViewHolder.Hint.SetCompoundDrawables(drawables[0], drawables[1], drawables[2], drawables[3]);
                }
            }
            else if (holder is MediaViewHolder)
            {
                // The adapter's source, not the row itself, decides which parser is used.
                if (_isLocalMediaPicker)
                {
                    LocalMediaPickerItem item = LocalMediaPickerItem.ValueOf(cursor);
                    BindLocalMediaPickerItem(holder, item);
                }
                else
                {
                    ParcelableAvailableMedia item = ParcelableAvailableMedia.ValueOf(cursor);
                    BindAvailableMedia(holder, item);
                }
            }
        }

        private void BindLocalMediaPickerItem(global::AndroidX.RecyclerView.Widget.RecyclerView.ViewHolder holder, LocalMediaPickerItem item)
        {
            var mediaViewHolder = holder as MediaViewHolder;
            if (mediaViewHolder != null)
            {
                MediaGrid mediaGrid = mediaViewHolder.MediaGrid;
                // This must come before the bind call, because MediaGrid's bind methods read the
                // resize, the placeholder and the countable flag from this info.
                mediaGrid.PreBindMedia(new MediaGrid.PreBindInfo(
                        GetImageResize(mediaGrid.Context),
                        _placeholder,
                        _selectionSpec.Countable,
                        holder
                ));
                mediaGrid.BindLocalMedia(item);
                // Set on every bind because views are recycled across positions; a later click
                // reports the item and holder from the latest bind.
                mediaGrid.SetOnMediaGridClickListener(this);
                SetCheckStatus(item, mediaGrid);
            }
        }


        private void BindAvailableMedia(global::AndroidX.RecyclerView.Widget.RecyclerView.ViewHolder holder, ParcelableAvailableMedia item)
        {
            var mediaViewHolder = holder as MediaViewHolder;
            if (mediaViewHolder != null)
            {
                MediaGrid mediaGrid = mediaViewHolder.MediaGrid;
                mediaGrid.PreBindMedia(new MediaGrid.PreBindInfo(
                        GetImageResize(mediaGrid.Context),
                        _placeholder,
                        _selectionSpec.Countable,
                        holder
                ));
                mediaGrid.BindAvailableMedia(item);
                mediaGrid.SetOnMediaGridClickListener(this);
                SetCheckStatus(item, mediaGrid);
            }
        }

        /// <summary>
        /// Countable mode shows a number on selected items, and the other mode shows a plain
        /// checked state. In both modes an unselected item is shown with a disabled check once
        /// MaxSelectableReached is true for it.
        /// </summary>
        private void SetCheckStatus(IMediaPickerItem item, MediaGrid mediaGrid)
        {
            if (_selectionSpec.Countable)
            {
                int checkedNum = _selectedCollection.CheckedNumOf(item);
                // Example: the third selected item gets 3 with a visible, enabled check, while a
                // count of 0 or less falls through to the branches below.
                if (checkedNum > 0)
                {
                    mediaGrid.SetCheckEnabled(true);
                    mediaGrid.SetCheckedNum(checkedNum);
                }
                else
                {
                    if (_selectedCollection.MaxSelectableReached(item))
                    {
                        mediaGrid.SetCheckEnabled(false);
                        // int.MinValue is not positive, so MediaGrid.SetCheckedNum hides the check
                        // view.
                        mediaGrid.SetCheckedNum(int.MinValue);
                    }
                    else
                    {
                        mediaGrid.SetCheckEnabled(true);
                        // checkedNum is 0 or less here, so the check view is hidden but stays
                        // enabled.
                        mediaGrid.SetCheckedNum(checkedNum);
                    }
                }
            }
            else
            {
                if (_selectedCollection.IsSelected(item))
                {
                    mediaGrid.SetCheckEnabled(true);
                    mediaGrid.SetChecked(true);
                }
                else
                {
                    if (_selectedCollection.MaxSelectableReached(item))
                    {
                        mediaGrid.SetCheckEnabled(false);
                        mediaGrid.SetChecked(false);
                    }
                    else
                    {
                        mediaGrid.SetCheckEnabled(true);
                        mediaGrid.SetChecked(false);
                    }
                }
            }
        }

        /// <summary>
        /// A thumbnail tap toggles the item's selection. Then, whatever the toggle did, it reports
        /// the tap to the media click listener with a null album and the holder's adapter position.
        /// </summary>
        public void OnThumbnailClicked(ImageView thumbnail, CheckView checkView, IMediaPickerItem item, global::AndroidX.RecyclerView.Widget.RecyclerView.ViewHolder holder)
        {
            if (_selectionSpec.Countable)
            {
                // A count of int.MinValue is treated as not selected, so the item is added if it
                // is acceptable; any other count removes it.
                if (_selectedCollection.CheckedNumOf(item) == int.MinValue)
                {
                    // If the item is refused, nothing is added, and AssertAddSelection has already
                    // passed the cause to IncapableCause.HandleCause.
                    if (AssertAddSelection(holder.ItemView.Context, item))
                    {
                        checkView.Visibility = ViewStates.Visible;
                        _selectedCollection.Add(item);
                        NotifyCheckStateChanged(item);
                    }
                }
                else
                {
                    checkView.Visibility = ViewStates.Gone;
                    _selectedCollection.Remove(item);
                    NotifyCheckStateChanged(item);
                }
            }
            else
            {
                if (_selectedCollection.IsSelected(item))
                {
                    _selectedCollection.Remove(item);
                    NotifyCheckStateChanged(item);
                }
                else
                {
                    if (AssertAddSelection(holder.ItemView.Context, item))
                    {
                        _selectedCollection.Add(item);
                        NotifyCheckStateChanged(item);
                    }
                }
            }

            if (_onMediaClickListener != null)
            {
                // Called even when the add was refused or the item was removed.
                _onMediaClickListener.OnMediaClick(null, item, holder.AdapterPosition);
            }
        }

        /// <summary>
        /// Toggles selection in the same way as OnThumbnailClicked, except in countable mode with a
        /// MaxImageSelectable of 1. There, a successful add inside a MediaPickerActivity returns
        /// the selection at once instead of refreshing the grid. No media click is reported.
        /// </summary>
        public void OnCheckViewClicked(CheckView checkView, IMediaPickerItem item, global::AndroidX.RecyclerView.Widget.RecyclerView.ViewHolder holder)
        {
            if (_selectionSpec.Countable)
            {
                if (_selectedCollection.CheckedNumOf(item) == int.MinValue)
                {
                    if (AssertAddSelection(holder.ItemView.Context, item))
                    {
                        checkView.Visibility = ViewStates.Visible;
                        _selectedCollection.Add(item);
                        // Example: with a limit of one, the first accepted tap finishes picking;
                        // in any other context nothing further happens after the add.
                        if (_selectionSpec.MaxImageSelectable == 1)
                        {
                            if (checkView.Context is MediaPickerActivity mediaPickerActivity)
                            {
                                mediaPickerActivity.ReturnSelectedMedias();
                            }
                        }
                        else
                            NotifyCheckStateChanged(item);
                    }
                }
                else
                {
                    checkView.Visibility = ViewStates.Gone;
                    _selectedCollection.Remove(item);
                    NotifyCheckStateChanged(item);
                }
            }
            else
            {
                if (_selectedCollection.IsSelected(item))
                {
                    _selectedCollection.Remove(item);
                    NotifyCheckStateChanged(item);
                }
                else
                {
                    if (AssertAddSelection(holder.ItemView.Context, item))
                    {
                        _selectedCollection.Add(item);
                        NotifyCheckStateChanged(item);
                    }
                }
            }
        }

        /// <summary>
        /// NotifyDataSetChanged rebinds every row, so SetCheckStatus recomputes the counts and
        /// enabled states of all items, not just the tapped one. The check-state listener is told
        /// afterwards.
        /// </summary>
        private void NotifyCheckStateChanged(IMediaPickerItem item)
        {
            NotifyDataSetChanged();
            if (_checkStateListener != null)
            {
                _checkStateListener.OnUpdate(item);
            }
        }

        /// <summary>
        /// Rows are always parsed as LocalMediaPickerItem here, whatever the adapter's source; a
        /// null result or a non-capture item counts as a media row.
        /// </summary>
        protected override int GetItemViewType(int position, ICursor cursor)
        {
            LocalMediaPickerItem item = LocalMediaPickerItem.ValueOf(cursor);
            if (item != null)
            {
                if (item.IsCapture())
                {
                    return ViewTypeCapture;
                }
                else
                {
                    return ViewTypeMedia;
                }
            }
            else
            {
                return ViewTypeMedia;
            }
        }

        /// <summary>
        /// Returns true only when IsAcceptable gives no cause; the cause, null or not, goes to
        /// HandleCause before the method returns.
        /// </summary>
        private bool AssertAddSelection(Context context, IMediaPickerItem item)
        {
            IncapableCause cause = _selectedCollection.IsAcceptable(item);
            IncapableCause.HandleCause(context, cause);
            return cause == null;
        }

        private bool AssertRemoveSelection(Context context, IMediaPickerItem item)
        {
            IncapableCause cause = _selectedCollection.IsAcceptable(item);
            IncapableCause.HandleCause(context, cause);
            return cause == null;
        }

        /// <summary>
        /// Only one listener is held, so registering replaces the previous one.
        /// </summary>
        public void RegisterCheckStateListener(ICheckStateListener listener)
        {
            _checkStateListener = listener;
        }

        public void UnregisterCheckStateListener()
        {
            _checkStateListener = null;
        }

        public void RegisterOnMediaClickListener(IOnMediaClickListener listener)
        {
            _onMediaClickListener = listener;
        }

        public void UnregisterOnMediaClickListener()
        {
            _onMediaClickListener = null;
        }

        /// <summary>
        /// Recomputes check state for the visible rows only, without a full rebind. Rows are read
        /// according to the adapter's source. Nothing happens when no row is visible (-1).
        /// </summary>
        public void RefreshSelection()
        {
            // GridLayoutManager derives from LinearLayoutManager, so this cast also covers the
            // grid layout.
            var layoutManager = _recyclerView.GetLayoutManager() as LinearLayoutManager;

            int first = layoutManager.FindFirstVisibleItemPosition();
            int last = layoutManager.FindLastVisibleItemPosition();

            if (first == -1 || last == -1)
            {
                return;
            }
            var cursor = GetCursor();
            // Adapter position i is used directly as cursor row i; holders that are not a
            // MediaViewHolder, such as the capture row, are skipped.
            for (var i = first; i <= last; i++)
            {
                if (_recyclerView.FindViewHolderForAdapterPosition(i) is MediaViewHolder holder)
                {
                    // A position outside the cursor fails MoveToPosition and is skipped.
                    if (cursor.MoveToPosition(i))
                    {
                        IMediaPickerItem item = _isLocalMediaPicker
                            ? (IMediaPickerItem)LocalMediaPickerItem.ValueOf(cursor)
                            : ParcelableAvailableMedia.ValueOf(cursor);
                        SetCheckStatus(item, holder.MediaGrid);
                    }
                }
            }
        }

        /// <summary>
        /// Example: a width of 1080 px, 3 spans and density 2.75 give 4*2*2.75 = 22 px of gaps, so
        /// (1080-22)/3 = 352. A ThumbnailScale of 0.5 then gives 176 px.
        /// </summary>
        private int GetImageResize(Context context)
        {
            if (_imageResize == 0)
            {
                // Assumes the RecyclerView uses a GridLayoutManager, whose span count decides how
                // the width is split.
                var layoutManager = _recyclerView.GetLayoutManager() as GridLayoutManager;
                int spanCount = layoutManager.SpanCount;
                int screenWidth = context.Resources.DisplayMetrics.WidthPixels;
                float density = context.Resources.DisplayMetrics.Density;
                // Takes 4 dp for each of the spanCount-1 gaps between columns off the screen width
                // before splitting it.
                int availableWidth = screenWidth - (int)(4 * (spanCount - 1) * density);
                _imageResize = availableWidth / spanCount;
                _imageResize = (int)(_imageResize * _selectionSpec.ThumbnailScale);
            }
            return _imageResize;

        }


        /// <summary>
        /// The item_photo_grid_item root is cast straight to MediaGrid, so that layout's root has
        /// to be a MediaGrid.
        /// </summary>
        private class MediaViewHolder : RecyclerView.ViewHolder
        {

            public MediaViewHolder(View itemView) : base(itemView)
            {
                MediaGrid = (MediaGrid)itemView;
            }

            public MediaGrid MediaGrid { get; }
        }

        /// <summary>
        /// Looks up the hint text view once and sets its label from the embedded strings.
        /// </summary>
        private class CaptureViewHolder : RecyclerView.ViewHolder
        {
            public CaptureViewHolder(View itemView) : base(itemView)
            {
                Hint = itemView.FindViewById<TextView>(Resource.Id.hint);
                Hint.Text = AndroidMediaPickerStrings.TxtPhotoGridCaptureLabel;
            }

            public TextView Hint { get; set; }
        }

        public interface ICheckStateListener
        {
            void OnUpdate(IMediaPickerItem item);
        }

        public interface IOnMediaClickListener
        {
            void OnMediaClick(MediaPickerFolder album, IMediaPickerItem item, int adapterPosition);
        }

        public interface IOnPhotoCapture
        {
            void Capture();
        }

        /// <summary>
        /// The capture-row tap is handled only when the host context implements IOnPhotoCapture;
        /// otherwise it does nothing.
        /// </summary>
        public void OnClick(View v)
        {
            if (v.Context is IOnPhotoCapture capture)
            {
                capture.Capture();
            }
        }
    }
}
