/*
 * Wraps the imagewrap layout in a RelativeLayout with its own MvvmCross binding context. A data
 * context is only pushed into that context while the view sits in a window. The constructor checks
 * that the Context can supply a layout inflater and queues the inflation for when binding begins.
 * Setting ViewModel while detached stores the value in _cachedDataContext and empties the live
 * context. OnAttachedToWindow replays the stored value, and OnDetachedFromWindow stores the live
 * one before clearing it.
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
	[Register("renlaro.eltaria.mobile.droid.views.controls.image.WrapShowMoreImageView")]
	public class WrapShowMoreImageView : RelativeLayout, IMvxBindingContextOwner
	{
		protected IMvxAndroidBindingContext AndroidBindingContext { get; }
		protected View Content { get; set; }

		object _cachedDataContext;
		bool _isAttachedToWindow;

		public WrapShowMoreImageView(Context context, IAttributeSet attrs)
			: base(context, attrs)
		{
			// Without IMvxLayoutInflaterHolder the binding context has no inflater, so
			// construction fails early.
			if (!(context is IMvxLayoutInflaterHolder))
				throw new Exception(
					"The owning Context for a WrapShowMoreImageView must implement LayoutInflater");

			AndroidBindingContext = new MvxAndroidBindingContext(context, (IMvxLayoutInflaterHolder)context);
			// The inflation waits for DelayBind. Content stays null until then, which is why the
			// ViewModel setter uses a null-conditional Invalidate.
			this.DelayBind(() =>
			{
				if (Content == null)
				{
					Content = AndroidBindingContext.BindingInflate(Resource.Layout.imagewrap, this);
				}
			});
		}

		protected WrapShowMoreImageView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{

		}

		[MvxSetToNullAfterBinding]
		public object ViewModel
		{
			get { return AndroidBindingContext.DataContext; }
			set
			{
				// The attach flag decides whether the value is applied now or held for the next
				// attach.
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

			// The flag is set before this call, so assigning ViewModel takes the live branch and
			// binds immediately.
			if (_cachedDataContext != null && ViewModel == null)
			{
				ViewModel = _cachedDataContext;
			}
		}

		protected override void OnDetachedFromWindow()
		{
			// The order matters: the getter reads the live context, and the setter still sees the
			// view as attached, so it clears the context instead of overwriting _cachedDataContext
			// with null.
			_cachedDataContext = ViewModel;
			ViewModel = null;

			base.OnDetachedFromWindow();
			_isAttachedToWindow = false;
		}
	}
}
