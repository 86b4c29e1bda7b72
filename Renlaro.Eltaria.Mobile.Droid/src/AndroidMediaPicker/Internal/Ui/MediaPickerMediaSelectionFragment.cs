/*
 * Shows a grid of media items in a RecyclerView and reports check changes and taps to the hosting
 * activity. It has two modes, chosen by the boolean argument that each NewInstance overload
 * writes. In album mode, MediaPickerItemCollection loads the folder asynchronously and the cursor
 * arrives later through OnAlbumMediaLoad. In shareable mode, the grid is built at once from the
 * media passed in, using a selection spec that is built locally. The host must implement
 * ISelectionProvider, and its selected-item collection is shared with the adapter. The call order
 * is OnAttach, then OnViewCreated (which finds the RecyclerView), then OnActivityCreated (which
 * creates the adapter); RefreshMediaGrid and RefreshSelection only work after that.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;


using Android.Database;
using Android.OS;
using Android.Runtime;
using Android.Views;
using AndroidX.Fragment.App;
using AndroidX.RecyclerView.Widget;
using Renlaro.Eltaria.Mobile.Droid.AndroidMediaPicker.Internal.Entity;
using Renlaro.Eltaria.Mobile.Droid.AndroidMediaPicker.Internal.Model;
using Renlaro.Eltaria.Mobile.Droid.AndroidMediaPicker.Internal.Ui.Adapter;
using Renlaro.Eltaria.Mobile.Droid.AndroidMediaPicker.Internal.Ui.Widget;
using Renlaro.Eltaria.Mobile.Droid.AndroidMediaPicker.Internal.Utils;
using Renlaro.Eltaria.Mobile.Droid.AndroidMediaPicker.ImageEngines;
using Renlaro.Eltaria.Mobile.Droid.AndroidMediaPicker.Ui;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Newtonsoft.Json;
using IParcelable = Android.OS.IParcelable;
using Math = System.Math;

namespace Renlaro.Eltaria.Mobile.Droid.AndroidMediaPicker.Internal.Ui
{
    [Register("renlaro.eltaria.mobile.droid.androidmediapicker.internal.ui.MediaPickerMediaSelectionFragment")]
    public class MediaPickerMediaSelectionFragment : Fragment,
        MediaPickerItemCollection.IAlbumMediaCallbacks, MediaPickerItemAdapter.ICheckStateListener,
        MediaPickerItemAdapter.IOnMediaClickListener
    {
        /// <summary>
        /// Bundle keys written by the two NewInstance overloads and read back in OnActivityCreated,
        /// the two Init methods and OnMediaClick.
        /// </summary>
        public const string ExtraAlbum = "extra_album";
        public const string ExtraIsLocalPicker = "is_local_picker";
        public const string ExtraMinMedia = "min_media";
        public const string ExtraMaxMedia = "max_media";
        public const string ExtraAvailableMedias = "available_medias";
        public const string ExtraSelectedMedias = "selected_medias";
        
        /// <summary>
        /// Used only in album mode; OnCreate and Load are called in InitAlbumCollection, and the
        /// collection is released in OnDestroyView.
        /// </summary>
        private readonly MediaPickerItemCollection _albumMediaCollection = new MediaPickerItemCollection();
        
        private RecyclerView _recyclerView;
        private MediaPickerItemAdapter _adapter;
        
        /// <summary>
        /// Set in OnAttach; the adapter writes checks into the collection this provides, so the
        /// host sees the same selection.
        /// </summary>
        private ISelectionProvider _selectionProvider;
        /// <summary>
        /// Optional; stays null when the host does not implement the interface, which is why calls
        /// to it use ?. to skip it.
        /// </summary>
        private MediaPickerItemAdapter.ICheckStateListener _checkStateListener;
        private MediaPickerItemAdapter.IOnMediaClickListener _onMediaClickListener;

        private bool _isLocalMediaPicker = false;
        
        /// <summary>
        /// Album-mode factory. It stores the folder and no min or max counts, since the album path
        /// reads neither.
        /// </summary>
        public static MediaPickerMediaSelectionFragment NewInstance(MediaPickerFolder album)
        {
            var fragment = new MediaPickerMediaSelectionFragment();
            var args = new Bundle();
            args.PutParcelable(ExtraAlbum, album);
            args.PutBoolean(ExtraIsLocalPicker, true);
            fragment.Arguments = args;

            return fragment;
        }
        
        /// <summary>
        /// Shareable-mode factory. The parameters come max first and then min, so check the
        /// argument order at call sites.
        /// </summary>
        public static MediaPickerMediaSelectionFragment NewInstance(
            IEnumerable<global::Eltaria.Mobile.Core.ViewModels.Upload.UploadImageViewModel> availableMedias, int maxMedias, int minMedias)
        {
            var fragment = new MediaPickerMediaSelectionFragment();
            var args = new Bundle();
            
            args.PutBoolean(ExtraIsLocalPicker, false);
            args.PutInt(ExtraMinMedia, minMedias);
            args.PutInt(ExtraMaxMedia, maxMedias);
            args.PutParcelableArray(ExtraAvailableMedias, availableMedias.ToParcelableAvailableMediaArray());

            fragment.Arguments = args;

            return fragment;
        }

        /// <summary>
        /// Throws before any view exists if the host is not an ISelectionProvider; the two listener
        /// interfaces are optional.
        /// </summary>
        public override void OnAttach(Context context)
        {
            base.OnAttach(context);
            if (context is ISelectionProvider provider)
            {
                _selectionProvider = provider;
            }
            else
            {
                throw new Exception("Context must implement SelectionProvider.");
            }

            if (context is MediaPickerItemAdapter.ICheckStateListener listener)
            {
                _checkStateListener = listener;
            }

            if (context is MediaPickerItemAdapter.IOnMediaClickListener clickListener)
            {
                _onMediaClickListener = clickListener;
            }
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            return inflater.Inflate(Resource.Layout.mediapicker_fragment_media_selection, container, false);
        }

        /// <summary>
        /// Only finds the RecyclerView here; the adapter is set up in OnActivityCreated, which
        /// reads the _recyclerView field assigned on this line.
        /// </summary>
        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            if (view == null)
            {
                return;
            }

            _recyclerView = view.FindViewById<RecyclerView>(Resource.Id.recyclerview);

            if (Activity is MediaPickerActivity activity)
            {
                activity.InitializeCurrentImage();
            }
        }

        /// <summary>
        /// The mode flag is read from the arguments here, so _isLocalMediaPicker keeps its default
        /// of false until this runs.
        /// </summary>
        public override void OnActivityCreated(Bundle savedInstanceState)
        {
            base.OnActivityCreated(savedInstanceState);
            _recyclerView.HasFixedSize = true;

            _isLocalMediaPicker = Arguments.GetBoolean(ExtraIsLocalPicker);

            if (_isLocalMediaPicker)
            {
                InitAlbumCollection();
            }
            else
            {
                InitShareableMediasCollection();
            }
        }
        
        private void InitShareableMediasCollection()
        {
            // Bundle.GetInt returns 0 when a key is absent.
            var minMedias = Arguments.GetInt(ExtraMinMedia);
            var maxMedias = Arguments.GetInt(ExtraMaxMedia);
            
            // Cast throws InvalidCastException if any array element is not a
            // ParcelableAvailableMedia.
            var availableMedias = Arguments.GetParcelableArray(ExtraAvailableMedias).Cast<ParcelableAvailableMedia>().ToList();
            
            var tempList = new List<MimeType>();
            
            // Only image MIME types are allowed in this mode.
            tempList.AddRange(MimeType.OfImage());
            
            
            // Unlike album mode, this spec is built per fragment and passed to the adapter rather
            // than read from SelectionSpec.GetInstance. The span count of 4 also appears in the
            // GridLayoutManager and MediaGridInset below, so change all three together.
            var selectionSpec = new SelectionCreator(tempList, true)
                .Capture(false)
                .ShowSingleMediaType(true)
                .SpanCount(4)
                .ImageEngine(new GlideEngine())
                .Countable(true)
                .MaxSelectablePerMediaType(maxMedias, 1)
                .MinSelectablePerMediaType(minMedias, 1)
                .Build();
            
            // The cursor is built straight from the passed-in media, so the grid fills without any
            // loader callback.
            _adapter = new MediaPickerItemAdapter(Context, _selectionProvider.ProvideSelectedItemCollection(), _recyclerView, selectionSpec, availableMedias.ToAvailableMediaMatrixCursor());
            _adapter.RegisterCheckStateListener(this);
            _adapter.RegisterOnMediaClickListener(this);
            _recyclerView.SetLayoutManager(new GridLayoutManager(Context, 4));
            
            // Converts a 1 dp gap to pixels with a truncating cast; for example, a density of 2.75
            // gives 2 px.
            var spacing = 1;
            var density = Context.Resources.DisplayMetrics.Density;

            _recyclerView.AddItemDecoration(new MediaGridInset(4, (int)(spacing * density), false));
            _recyclerView.SetAdapter(_adapter);
        }

        private void InitAlbumCollection()
        {
            var album = (MediaPickerFolder) Arguments.GetParcelable(ExtraAlbum);

            // The adapter starts without a cursor; rows appear when OnAlbumMediaLoad swaps one in.
            _adapter = new MediaPickerItemAdapter(Context, _selectionProvider.ProvideSelectedItemCollection(), _recyclerView);
            _adapter.RegisterCheckStateListener(this);
            _adapter.RegisterOnMediaClickListener(this);
            
            var selectionSpec = SelectionSpec.GetInstance();
            // A positive GridExpectedSize lets UiUtils derive the column count from the screen;
            // otherwise the configured SpanCount is used. Both the layout manager and the inset
            // use the result.
            var spanCount = selectionSpec.GridExpectedSize > 0
                ? UiUtils.SpanCount(Context, selectionSpec.GridExpectedSize)
                : selectionSpec.SpanCount;
            
            _recyclerView.SetLayoutManager(new GridLayoutManager(Context, spanCount));
            
            var spacing = 1;
            var density = Context.Resources.DisplayMetrics.Density;

            _recyclerView.AddItemDecoration(new MediaGridInset(spanCount, (int)(spacing * density), false));
            _recyclerView.SetAdapter(_adapter);

            // OnCreate registers this fragment for callbacks and must come before Load.
            _albumMediaCollection.OnCreate(Activity, this);
            _albumMediaCollection.Load(album, selectionSpec.Capture);
        }

        public override void OnDestroyView()
        {
            base.OnDestroyView();
            _albumMediaCollection.OnDestroy();
        }

        /// <summary>
        /// Both refresh methods dereference _adapter, which is null until OnActivityCreated has
        /// run.
        /// </summary>
        public void RefreshMediaGrid()
        {
            _adapter.NotifyDataSetChanged();
        }

        public void RefreshSelection()
        {
            _adapter.RefreshSelection();
        }

        /// <summary>
        /// The current image is chosen before the cursor is handed to the adapter.
        /// </summary>
        public void OnAlbumMediaLoad(ICursor cursor)
        {
            InitializeCurrentImage(cursor);
            _adapter.SwapCursor(cursor);
        }

        /// <summary>
        /// Picks the first real row of a freshly loaded cursor as the activity's current image.
        /// Nothing happens when the cursor is empty or the host is not a MediaPickerActivity.
        /// </summary>
        void InitializeCurrentImage(ICursor cursor)
        {
            if (Activity is MediaPickerActivity activity && cursor.MoveToFirst())
            {
                var selectionSpec = SelectionSpec.GetInstance();
                var item = LocalMediaPickerItem.ValueOf(cursor);
                // When capture is on, the first row with id -42 is treated as the capture entry,
                // so the image after it becomes current. If that row is the only one, no current
                // image is set.
                if (selectionSpec.Capture && item.Id == -42L)
                {
                    if (cursor.MoveToNext())
                    {
                        item = LocalMediaPickerItem.ValueOf(cursor);
                        activity.SetCurrentLocalImage(item);
                    }
                }
                else
                {
                    item = LocalMediaPickerItem.ValueOf(cursor);
                    activity.SetCurrentLocalImage(item);
                }
            }
        }

        /// <summary>
        /// Drops the adapter's data when the loader resets.
        /// </summary>
        public void OnAlbumMediaReset()
        {
            _adapter.SwapCursor(null);
        }

        /// <summary>
        /// Check-state callback from the adapter. For local items it first updates the activity's
        /// current image, then forwards the item to the host listener.
        /// </summary>
        public void OnUpdate(IMediaPickerItem item)
        {
            if (Activity is MediaPickerActivity activity)
            {
                if (item is LocalMediaPickerItem localMediaPickerItem)
                {
                    activity.SetCurrentLocalImage(localMediaPickerItem);   
                }
            }

            _checkStateListener?.OnUpdate(item);
        }

        public void OnMediaClick(MediaPickerFolder album, IMediaPickerItem item, int adapterPosition)
        {
            // The album parameter is ignored, and the album is read from the arguments instead; in
            // shareable mode that key is never written, so GetParcelable returns null and null is
            // forwarded.
            _onMediaClickListener?.OnMediaClick((MediaPickerFolder) Arguments.GetParcelable(ExtraAlbum), item, adapterPosition);
        }

        /// <summary>
        /// Contract the host context must meet; OnAttach throws without it.
        /// </summary>
        public interface ISelectionProvider
        {
            SelectedMediaPickerItemCollection ProvideSelectedItemCollection();
        }
    }
}
