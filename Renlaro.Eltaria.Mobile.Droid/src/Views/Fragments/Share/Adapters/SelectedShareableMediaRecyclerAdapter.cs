/*
 * Shows a list of upload image view models as square, center-cropped images loaded with Glide,
 * each sized to the screen width. Each view holder weakly subscribes to its item view's Click
 * while attached to the window and drops that subscription when detached. Holder clicks are
 * relayed to the adapter, which raises its own Click. A separate span size lookup picks each grid
 * cell's span from a table keyed by position and total media count.
 */
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Bumptech.Glide;
using Bumptech.Glide.Request;
using MvvmCross.Platforms.Android.WeakSubscription;
using MvvmCross.ViewModels;
using AndroidX.RecyclerView.Widget;
using Android.Content;
using System.Collections.Generic;
using System.Linq;
using Java.Lang;
using System;
using Eltaria.Mobile.Core.ViewModels.Upload;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Share.Adapters
{
    public class SelectedShareableMediaRecyclerAdapter : RecyclerView.Adapter
    {
        /// <summary>
        /// The caller's list is kept by reference, so ItemCount and binding read its current
        /// contents.
        /// </summary>
        List<UploadImageViewModel> _selectedMedias;

        public SelectedShareableMediaRecyclerAdapter(List<UploadImageViewModel> selectedMedias)
        {
            _selectedMedias = selectedMedias;
        }

        public override int ItemCount => _selectedMedias.Count();

        public event EventHandler<EventArgs> Click;

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            // Inflated with attachToRoot false because RecyclerView attaches item views itself;
            // the holder casts the root to ImageView, so the layout's root must be an ImageView.
            return new SelectedShareableMediaViewHolder(LayoutInflater.From(parent.Context).Inflate(Resource.Layout.upload_image, parent, false));
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            SelectedShareableMediaViewHolder viewHolder = ((SelectedShareableMediaViewHolder)holder);
            UploadImageViewModel item = _selectedMedias[position];
            // Both dimensions come from the display width, so a 1080-pixel-wide screen requests a
            // 1080x1080 image.
            viewHolder.BindMedia(item, GetImageResize(holder.ItemView.Context, position));

            // Removing before adding keeps exactly one handler on a recycled holder however often
            // it is rebound, so one tap raises the adapter's Click once.
            viewHolder.Click -= OnItemViewClick;
            viewHolder.Click += OnItemViewClick;
        }

        (int height, int width) GetImageResize(Context context, int position)
        {
            // Position is not used; every item gets the same square size taken from the current
            // display width in pixels.
            int imageWidth = context.Resources.DisplayMetrics.WidthPixels;

            return (imageWidth, imageWidth);
        }

        public override void OnViewAttachedToWindow(Java.Lang.Object holder)
        {
            base.OnViewAttachedToWindow(holder);
            ((SelectedShareableMediaViewHolder)holder).OnAttachedToWindow();
        }

        public override void OnViewDetachedFromWindow(Java.Lang.Object holder)
        {
            ((SelectedShareableMediaViewHolder)holder).OnDetachedFromWindow();
            base.OnViewDetachedFromWindow(holder);
        }

        protected virtual void OnItemViewClick(object sender, EventArgs e)
        {
            var viewHolder = (SelectedShareableMediaViewHolder)sender;
            // The adapter itself is passed as sender, with the holder's original event args.
            Click?.Invoke(this, e);
        }
    }

    public class SelectedShareableMediaViewHolder : RecyclerView.ViewHolder
    {
        /// <summary>
        /// Non-null only between attach and detach (or disposal); the null check on attach stops a
        /// second subscription when a holder is attached again without a detach.
        /// </summary>
        IDisposable _itemViewClickSubscription;

        public SelectedShareableMediaViewHolder(View itemView)
            : base(itemView)
        {
            // The whole item view is the image, so a root of any other type throws
            // InvalidCastException here.
            Image = (ImageView)itemView;
        }

        public event EventHandler<EventArgs> Click;

        public ImageView Image { get; private set; }

        public void BindMedia(UploadImageViewModel media, (int width, int height) imageResize)
        {
            // Glide loads from the string form of media.Image, overrides the decoded size to the
            // requested box, center-crops to fill it and queues the request at immediate priority.
            Glide.With(ItemView).Load(media.Image.ToString()).Apply(new RequestOptions().Override(imageResize.width, imageResize.height).CenterCrop().SetPriority(Priority.Immediate))
                .Into(Image);
        }

        public virtual void OnAttachedToWindow()
        {
            if (_itemViewClickSubscription == null)
            {
                // A weak subscription, so the item view's Click does not by itself keep this
                // holder alive.
                _itemViewClickSubscription = ItemView.WeakSubscribe(nameof(Click), OnItemViewClick);
            }
        }

        public virtual void OnDetachedFromWindow()
        {
            _itemViewClickSubscription.Dispose();
            // Cleared so the next attach subscribes again.
            _itemViewClickSubscription = null;
        }

        void OnItemViewClick(object sender, EventArgs e)
        {
            Click?.Invoke(this, e);
        }

        protected override void Dispose(bool disposing)
        {
            // May already be null if the view was detached before disposal.
            _itemViewClickSubscription?.Dispose();
            _itemViewClickSubscription = null;
            base.Dispose(disposing);
        }
    }

    public class SelectedShareableImagesSpanSizeLookup : GridLayoutManager.SpanSizeLookup
    {
        public int MediaTotalCount { get; set; }

        /// <summary>
        /// Keyed by (position, total media count) and giving that cell's span.
        /// </summary>
        IDictionary<(int, int), int> _spanSizes = new Dictionary<(int, int), int>
        {
            { (0, 1), 2 },
            { (0, 2), 2 },
            { (0, 3), 2 },
            { (0, 4), 1 },
            { (1, 2), 2 },
            { (1, 3), 1 },
            { (1, 4), 1 },
            { (2, 3), 1 },
            { (2, 4), 1 },
            { (3, 4), 1 }
        };


        public override int GetSpanSize(int position)
        {
            // With MediaTotalCount 3, position 0 maps to 2, and positions 1 and 2 map to 1.
            if (_spanSizes.TryGetValue((position, MediaTotalCount), out int spanSize))
            {
                return spanSize;
            }

            // Any pair missing from the table gets 4: every position when the total is 0 or 5 or
            // more, and any position not less than the total.
            return 4;
        }
    }
}
