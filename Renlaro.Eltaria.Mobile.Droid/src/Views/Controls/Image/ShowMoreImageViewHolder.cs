/*
 * Wraps a list cell whose root view is an ImageView, loads a media URL into it through Glide, and
 * relays taps as its own Click event. The adapter calls BindMedia with a target size and drives
 * OnAttachedToWindow and OnDetachedFromWindow, which open and close a weak subscription to the
 * item view's Click.
 */
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using MvvmCross.Platforms.Android.WeakSubscription;
using Eltaria.Domain.Models.Medias;
using Eltaria.Mobile.Core.ViewModels.Medias;
using System;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Controls.Image
{
	public class ShowMoreImageViewHolder : RecyclerView.ViewHolder
	{
		public event EventHandler<EventArgs> Click;

		private IDisposable _itemViewClickSubscription;

		public ImageView Image { get; private set; }


		public ShowMoreImageViewHolder(View itemView) : base(itemView)
		{
			// The cast requires the inflated layout's root to be an ImageView.
			Image = (ImageView)itemView;
		}


		public void BindMedia(EltariaMediaViewModel media, (int, int) imageResize)
		{
			// Glide decodes at the given width and height, center-crops to fill them, and loads
			// with immediate priority into the same ImageView.
			GlideHelper.WithCurrentFragmentOrDefaultContext(ItemView.Context)
						.Load(media.Url.ToString())
						.Apply(new Bumptech.Glide.Request.RequestOptions()
						.Override(imageResize.Item1, imageResize.Item2)
						.CenterCrop()
						.SetPriority(Bumptech.Glide.Priority.Immediate))
						.Into(Image);
		}

		public virtual void OnAttachedToWindow()
		{
			// The null check keeps a repeated attach from stacking a second subscription.
			if (_itemViewClickSubscription == null)
			{
				_itemViewClickSubscription = ItemView.WeakSubscribe(nameof(ItemView.Click), OnItemViewClick);
			}
		}

		public virtual void OnDetachedFromWindow()
		{
			// This expects a prior attach. Dispose uses a null-conditional because it may run
			// without one.
			_itemViewClickSubscription.Dispose();
			_itemViewClickSubscription = null;
		}

		private void OnItemViewClick(object sender, EventArgs e)
		{
			Click?.Invoke(this, e);
		}

		protected override void Dispose(bool disposing)
		{
			_itemViewClickSubscription?.Dispose();
			_itemViewClickSubscription = null;
			base.Dispose(disposing);
		}
	}
}
