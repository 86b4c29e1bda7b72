/*
 * Shows a live header in a RelativeLayout whose bound layout is inflated once MvvmCross has a data
 * context. LiveHeader is the data context. While the view is on the window, assignments bind and
 * redraw it. While it is off the window, they are cached with the live context cleared. Detach
 * saves the context and attach restores it, and Dispose clears bindings and cache.
 */
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using MvvmCross.Binding.Attributes;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding.Views;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Controls.Wall
{
    [Register("renlaro.eltaria.mobile.droid.views.controls.wall.LiveHeaderView")]
    public class LiveHeaderView : RelativeLayout, IMvxBindingContextOwner
    {
        /// <summary>
        /// Context saved at detach or assigned while detached, and restored on attach.
        /// </summary>
        object _cachedDataContext;
        /// <summary>
        /// True between attach and detach, and it decides whether LiveHeader binds or caches.
        /// </summary>
        bool _isAttachedToWindow;

        public LiveHeaderView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            // The inflater holder is needed to build the binding context below.
            if (!(context is IMvxLayoutInflaterHolder))
            {
                throw new Exception("The owning Context for a LiveHeaderView must implement LayoutInflater");
            }

            AndroidBindingContext = new MvxAndroidBindingContext(context, (IMvxLayoutInflaterHolder)context);
            // Deferred until a data context is present.
            this.DelayBind(() =>
            {
                LiveHeader?.ToString();

                // The Content check keeps the layout from being inflated more than once.
                if (Content == null)
                {
                    Content = AndroidBindingContext.BindingInflate(Resource.Layout.LiveHeaderView, this);
                }
            });
        }
        protected LiveHeaderView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        protected IMvxAndroidBindingContext AndroidBindingContext { get; }

        protected View Content { get; set; }

        [MvxSetToNullAfterBinding]
        public object LiveHeader
        {
            get
            {
                return AndroidBindingContext.DataContext;
            }
            set
            {
                if (_isAttachedToWindow)
                {
                    // The context is bound at once, and the inner layout and this view are
                    // invalidated so they redraw.
                    AndroidBindingContext.DataContext = value;
                    this.Content?.Invalidate();
                    this.Invalidate();
                }
                else
                {
                    // Off the window the value waits for OnAttachedToWindow and the live context
                    // is emptied.
                    _cachedDataContext = value;
                    if (AndroidBindingContext.DataContext != null)
                    {
                        AndroidBindingContext.DataContext = null;
                    }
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
                // clear all bindings so we don't get called after disposal
                this.ClearAllBindings();

                // clear our own cache - so we don't try to rebind anymore
                _cachedDataContext = null;
            }

            base.Dispose(disposing);
        }

        protected override void OnAttachedToWindow()
        {
            base.OnAttachedToWindow();
            _isAttachedToWindow = true;

            // if our bindings were disconnected, then reconnect them
            if (_cachedDataContext != null && LiveHeader == null)
            {
                // The flag is already true, so this assignment binds rather than caching again.
                LiveHeader = _cachedDataContext;
            }
        }

        protected override void OnDetachedFromWindow()
        {
            // preserve view's DataContext binding.
            _cachedDataContext = LiveHeader;
            // The view still counts as attached here, so the null clears the live context and
            // keeps the value saved above.
            LiveHeader = null;

            base.OnDetachedFromWindow();
            // Cleared last, after the null assignment has been handled as an attached one.
            _isAttachedToWindow = false;
        }
    }
}
