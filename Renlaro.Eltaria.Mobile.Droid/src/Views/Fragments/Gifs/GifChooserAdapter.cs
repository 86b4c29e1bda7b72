/*
 * Adapts an observable collection of GIF items to a grid RecyclerView, inflating one cell layout
 * per item and handing binding to GifChooserItemViewHolder. The cell size is worked out once from
 * the screen width and the grid's span count, then passed to every bind so images load at a fixed
 * square size. GifsCollectionChanged is meant to be attached to the collection's CollectionChanged
 * event, and it turns each change into the matching fine-grained RecyclerView notification. Taps
 * are forwarded to the listener given to the constructor.
 */
using Android.Content;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Extensions;
using MvvmCross.Commands;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.ViewModels;
using Eltaria.DataObject.Gif;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.Services;
using System;
using System.Collections.Specialized;
using System.Linq;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Gifs
{
    public class GifChooserAdapter : RecyclerView.Adapter
    {
        MvxObservableCollection<GifItemSdo> list;

        private IGifChooserClickListener clickListener;

        private RecyclerView _recyclerView;
        private int _imageResize;

        /// <summary>
        /// The RecyclerView is kept only so GetImageResize can read its span count, so its layout
        /// manager must be a GridLayoutManager by the time the first view holder is created.
        /// </summary>
        public GifChooserAdapter(MvxObservableCollection<GifItemSdo> list, IGifChooserClickListener clickListener, RecyclerView recyclerView)
        {
            this.list = list;
            this.clickListener = clickListener;
            _recyclerView = recyclerView;
        }

        public override int ItemCount
        {
            get
            {
                return list.Safe().Count();
            }
        }

        /// <summary>
        /// Every item shares one view type, and that type is the layout resource id, so
        /// OnCreateViewHolder can inflate the viewType directly.
        /// </summary>
        public override int GetItemViewType(int position)
        {
            return Resource.Layout.item_gif_chooser;
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            var viewHolder = LayoutInflater.From(parent.Context).Inflate(viewType, parent, false);
            // Runs on each holder creation, but GetImageResize computes only while the cached
            // value is zero, so later calls return the first result.
            _imageResize = GetImageResize(parent.Context);
            return new GifChooserItemViewHolder(viewHolder, clickListener);
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            GifItemSdo item = list.ElementAt(position);

            ((GifChooserItemViewHolder)holder).Bind(item, _imageResize);
        }

        public void OnDestroyView()
        {

        }

        /// <summary>
        /// Example: 3 columns, 1080 px wide, density 3 gives margins (int)(4*2*3)=24, available
        /// 1056, 1056/3=352, halved to 176 px per side.
        /// </summary>
        private int GetImageResize(Context context)
        {
            if (_imageResize == 0)
            {
                int columns = ((GridLayoutManager)_recyclerView.GetLayoutManager()).SpanCount;
                int deviceWith = context.Resources.DisplayMetrics.WidthPixels;
                float deviceDensity = context.Resources.DisplayMetrics.Density;

                int totalLeftMargin = (int)(4 * (columns - 1) * deviceDensity);

                int availableWidth = deviceWith - totalLeftMargin;
                _imageResize = availableWidth / columns;

                //Because GIF preview URL are 200X200 we have to half the resize
                _imageResize /= 2;
            }

            return _imageResize;
        }

        /// <summary>
        /// Add, Remove and Replace use the event's starting index and item count, and any other
        /// action, including Reset, redraws the whole list. Exceptions are logged and not rethrown.
        /// </summary>
        public void GifsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            try
            {
                switch (e.Action)
                {
                    case NotifyCollectionChangedAction.Add:
                        NotifyItemRangeInserted(e.NewStartingIndex, e.NewItems.Count);
                        break;

                    // Each moved item is reported on its own, pairing old start+i with new
                    // start+i.
                    case NotifyCollectionChangedAction.Move:
                        for (int i = 0; i < e.NewItems.Count; ++i)
                        {
                            var oldItem = e.OldItems[i];
                            var newItem = e.NewItems[i];
                            NotifyItemMoved(e.OldStartingIndex + i, e.NewStartingIndex + i);
                        }
                        break;

                    case NotifyCollectionChangedAction.Replace:
                        NotifyItemRangeChanged(e.NewStartingIndex, e.NewItems.Count);
                        break;

                    case NotifyCollectionChangedAction.Remove:
                        NotifyItemRangeRemoved(e.OldStartingIndex, e.OldItems.Count);
                        break;
                    default:

                        NotifyDataSetChanged();
                        break;
                }
            }
            catch (Exception ex)
            {
                AppLogger.Instance.TrackException(ex);
            }
        }
    }
}
