/*
 * Feeds a RecyclerView with media items and sizes each cell from a span table keyed by the item's
 * position and the total item count. Widths and heights are both taken from the screen width, so a
 * span of 1, 2 or 4 means a quarter, a half or the full width. Each holder is bound with its media
 * and size, and its Click is relayed as the adapter's Click. Window attach and detach calls are
 * forwarded to the holder so that it subscribes to taps only while it is on screen.
 */
using Android.Content;
using Android.Runtime;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using MvvmCross.Platforms.Android.WeakSubscription;
using Eltaria.Mobile.Core.ViewModels.Medias;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Controls.Image
{
	[Register("renlaro.eltaria.mobile.droid.views.controls.image.ShowMoreImageViewAdapter")]
	public class ShowMoreImageViewAdapter : RecyclerView.Adapter
	{
		public List<EltariaMediaViewModel> Medias { get; set; }
		/// <summary>
		/// This is the height span per (position, itemCount). Counts from 1 to 10 are covered, and
		/// any other pair makes the indexer throw KeyNotFoundException. For a single item, (0,1)
		/// gives 4, a full-width height.
		/// </summary>
		private IDictionary<(int, int), int> _heights = new Dictionary<(int, int), int>
		{
			{(0,1), 4},
			{(0,2), 2},
			{(0,3), 2},
			{(0,4), 2},
			{(0,5), 2},
			{(0,6), 2},
			{(0,7), 2},
			{(0,8), 2},
			{(0,9), 2},
			{(0,10), 2},
			{(1,2), 2},
			{(1,3), 2},
			{(1,4), 2},
			{(1,5), 1},
			{(1,6), 1},
			{(1,7), 1},
			{(1,8), 1},
			{(1,9), 1},
			{(1,10), 1},
			{(2,3), 2},
			{(2,4), 2},
			{(2,5), 1},
			{(2,6), 1},
			{(2,7), 1},
			{(2,8), 1},
			{(2,9), 1},
			{(2,10), 1},
			{(3,4), 2},
			{(3,5), 2},
			{(3,6), 1},
			{(3,7), 1},
			{(3,8), 1},
			{(3,9), 1},
			{(3,10), 1},
			{(4,5), 2},
			{(4,6), 2},
			{(4,7), 1},
			{(4,8), 1},
			{(4,9), 1},
			{(4,10), 1},
			{(5,6), 2},
			{(5,7), 2},
			{(5,8), 1},
			{(5,9), 1},
			{(5,10), 1},
			{(6,7), 2},
			{(6,8), 1},
			{(6,9), 1},
			{(6,10), 1},
			{(7,8), 2},
			{(7,9), 1},
			{(7,10), 1},
			{(8,9), 2},
			{(8,10), 1},
			{(9,10), 2},
		};

		/// <summary>
		/// This is the width span per (position, itemCount), read the same way as _heights. For
		/// three items, (0,3) gives 4, so the first cell spans the whole row, and (1,3) and (2,3)
		/// give 2 each, half a row.
		/// </summary>
		private IDictionary<(int, int), int> _widths = new Dictionary<(int, int), int>
		{
			{(0,1), 4},
			{(0,2), 4},
			{(0,3), 4},
			{(0,4), 2},
			{(0,5), 2},
			{(0,6), 2},
			{(0,7), 2},
			{(0,8), 2},
			{(0,9), 2},
			{(0,10), 2},
			{(1,2), 4},
			{(1,3), 2},
			{(1,4), 2},
			{(1,5), 2},
			{(1,6), 2},
			{(1,7), 1},
			{(1,8), 1},
			{(1,9), 1},
			{(1,10), 1},
			{(2,3), 2},
			{(2,4), 2},
			{(2,5), 2},
			{(2,6), 1},
			{(2,7), 1},
			{(2,8), 1},
			{(2,9), 1},
			{(2,10), 1},
			{(3,4), 2},
			{(3,5), 2},
			{(3,6), 1},
			{(3,7), 1},
			{(3,8), 1},
			{(3,9), 1},
			{(3,10), 1},
			{(4,5), 2},
			{(4,6), 2},
			{(4,7), 1},
			{(4,8), 1},
			{(4,9), 1},
			{(4,10), 1},
			{(5,6), 2},
			{(5,7), 2},
			{(5,8), 2},
			{(5,9), 2},
			{(5,10), 1},
			{(6,7), 2},
			{(6,8), 2},
			{(6,9), 1},
			{(6,10), 1},
			{(7,8), 2},
			{(7,9), 1},
			{(7,10), 1},
			{(8,9), 2},
			{(8,10), 1},
			{(9,10), 2},
		};
		public ShowMoreImageViewAdapter(List<EltariaMediaViewModel> medias)
		{
			Medias = medias;
		}

		public event EventHandler<EventArgs> Click;


		/// <summary>
		/// LINQ Count over the list, so Medias must not be null when the RecyclerView asks for the
		/// count.
		/// </summary>
		public override int ItemCount => Medias.Count();

		public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
		{
			// The layout is inflated without attaching it to the parent. Its root is cast to
			// ImageView by the holder.
			var cellView = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.showmore_image, parent, false);
			return new ShowMoreImageViewHolder(cellView);
		}

		public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
		{
			var showMoreImageViewHolder = (ShowMoreImageViewHolder)holder;
			var media = Medias[position];
			// The Glide target size is computed per position, so the same media can load at
			// different sizes when the item count changes.
			showMoreImageViewHolder.BindMedia(media, GetImageResize(holder.ItemView.Context, position));
				
			// Removing the handler before adding it keeps a recycled holder from calling
			// OnItemViewClick once per rebind.
			showMoreImageViewHolder.Click -= OnItemViewClick;
			showMoreImageViewHolder.Click += OnItemViewClick;
		}

		/// <summary>
		/// On a 1080-pixel-wide screen with three items, position 0 gets width span 4 and height
		/// span 2, which gives (1080, 540).
		/// </summary>
		private (int, int) GetImageResize(Context context, int position)
		{
			var screenWith = context.Resources.DisplayMetrics.WidthPixels;
			var heightSpan = _heights[(position, ItemCount)];
			var withSpan = _widths[(position, ItemCount)];
			var width = GetWidth(withSpan, screenWith);
			var height = GetHeight(heightSpan, screenWith);
			return (width, height);
		}

		/// <summary>
		/// The division is integer division, so 1081 with span 1 gives 270. Any span other than 1,
		/// 2 or 4 yields 0.
		/// </summary>
		private int GetWidth(int widthSpan, int screenWidth)
		{
			switch (widthSpan)
			{
				case 1:
					return screenWidth / 4;
				case 2:
					return screenWidth / 2;
				case 4:
					return screenWidth;
				default:
					return 0;
			}
		}
		/// <summary>
		/// The height is measured against the screen width as well, so cell proportions do not
		/// depend on the screen height.
		/// </summary>
		private int GetHeight(int heightSpan, int screenWidth)
		{
			switch (heightSpan)
			{
				case 1:
					return screenWidth / 4;
				case 2:
					return screenWidth / 2;
				case 4:
					return screenWidth;
				default:
					return 0;
			}
		}

		/// <summary>
		/// Attaching opens the holder's weak click subscription after the base call.
		/// </summary>
		public override void OnViewAttachedToWindow(Java.Lang.Object holder)
		{
			base.OnViewAttachedToWindow(holder);
			((ShowMoreImageViewHolder)holder).OnAttachedToWindow();
		}

		/// <summary>
		/// The holder drops its subscription before the base detach runs.
		/// </summary>
		public override void OnViewDetachedFromWindow(Java.Lang.Object holder)
		{
			((ShowMoreImageViewHolder)holder).OnDetachedFromWindow();
			base.OnViewDetachedFromWindow(holder);
		}

		protected virtual void OnItemViewClick(object sender, EventArgs e)
		{
			var holder = (ShowMoreImageViewHolder)sender;

			// Listeners receive the adapter as sender, not the tapped holder.
			Click?.Invoke(this, e);
		}
	}
}
