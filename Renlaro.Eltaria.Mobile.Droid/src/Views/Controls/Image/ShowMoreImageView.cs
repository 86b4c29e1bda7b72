/*
 * Hosts an MvvmCross-bound layout inside a RelativeLayout and applies its data context only while
 * the view is attached to a window. The constructor builds a binding context from the owning
 * Context and queues the inflation of showmore_image_view until binding starts. The ViewModel
 * setter either writes the value to the binding context or parks it in _cachedDataContext.
 * Attaching restores the parked value, and detaching parks the current one and clears the live
 * context.
 */
using System;

using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using MvvmCross.Base;
using MvvmCross.Binding.Attributes;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding.Views;
using MvvmCross.WeakSubscription;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Controls.Image
{
	[Register("renlaro.eltaria.mobile.droid.views.controls.image.ShowMoreImageView")]
	public class ShowMoreImageView : RelativeLayout, IMvxBindingContextOwner
	{
		protected IMvxAndroidBindingContext AndroidBindingContext { get; }
		protected View Content { get; set; }

		object _cachedDataContext;
		bool _isAttachedToWindow;

		public ShowMoreImageView(Context context, IAttributeSet attrs)
			: base(context, attrs)
		{
			// The Context must implement IMvxLayoutInflaterHolder, because the binding context
			// inflates through it.
			if (!(context is IMvxLayoutInflaterHolder))
				throw new Exception(
					"The owning Context for a ShowMoreImageView must implement LayoutInflater");

			AndroidBindingContext = new MvxAndroidBindingContext(context, (IMvxLayoutInflaterHolder)context);
			// The inflation is queued through DelayBind. The null check keeps a repeat run from
			// inflating the layout a second time into this view.
			this.DelayBind(() =>
			{
				if (Content == null)
				{
					Content = AndroidBindingContext.BindingInflate(Resource.Layout.showmore_image_view, this);
				}
			});
		}

		protected ShowMoreImageView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{

		}

		[MvxSetToNullAfterBinding]
		public object ViewModel
		{
			get { return AndroidBindingContext.DataContext; }
			set
			{
				// While attached, the value goes live and both views are invalidated so they
				// redraw.
				if (_isAttachedToWindow)
				{
					AndroidBindingContext.DataContext = value;
					Content?.Invalidate();
					this.Invalidate();
				}
				else
				{
					_cachedDataContext = value;

					// clear actual value as we have view not added
					if (AndroidBindingContext.DataContext != null)
						AndroidBindingContext.DataContext = null;
				}
			}
		}

		public IMvxBindingContext BindingContext
		{
			get { return AndroidBindingContext; }
			set { throw new NotImplementedException("BindingContext is readonly in the list item"); }
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				this.ClearAllBindings();
				_cachedDataContext = null;
			}

			base.Dispose(disposing);
		}

		protected override void OnAttachedToWindow()
		{
			base.OnAttachedToWindow();
			_isAttachedToWindow = true;

			// This restores only when nothing is bound yet, so a value already applied after
			// attach is not replaced by the parked one.
			if (_cachedDataContext != null && ViewModel == null)
			{
				ViewModel = _cachedDataContext;
			}
		}

		protected override void OnDetachedFromWindow()
		{
			// The context is parked before it is cleared. Because _isAttachedToWindow is still
			// true here, the null assignment reaches the binding context directly. The flag is
			// reset only after the base call.
			_cachedDataContext = ViewModel;
			ViewModel = null;

			base.OnDetachedFromWindow();
			_isAttachedToWindow = false;
		}
	}
}
