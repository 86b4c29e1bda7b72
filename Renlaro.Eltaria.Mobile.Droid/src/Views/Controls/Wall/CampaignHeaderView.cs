/*
 * Shows a campaign header in a RelativeLayout. Its bound layout is inflated on first bind and
 * painted with the theme's post header colour. Campaign is the data context: assignments bind at
 * once while the view is on the window, and are otherwise cached with the live context cleared.
 * Detach saves the context and attach restores it, and Dispose drops bindings and cache.
 */
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using MvvmCross.Binding.Attributes;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding.Views;
using Eltaria.Mobile.Core.Services.Theme;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Controls.Wall
{
    [Register("renlaro.eltaria.mobile.droid.views.controls.wall.CampaignHeaderView")]
    public class CampaignHeaderView : RelativeLayout, IMvxBindingContextOwner
    {
        /// <summary>
        /// Context kept across detach, or assigned while detached, and restored on attach.
        /// </summary>
        object _cachedDataContext;
        /// <summary>
        /// True between attach and detach. It decides whether Campaign binds or caches.
        /// </summary>
        bool _isAttachedToWindow;

        public CampaignHeaderView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            // The inflater holder is needed to build the binding context below.
            if (!(context is IMvxLayoutInflaterHolder))
            {
                throw new Exception("The owning Context for a CampaignHeaderView must implement LayoutInflater");
            }

            AndroidBindingContext = new MvxAndroidBindingContext(context, (IMvxLayoutInflaterHolder)context);
            // Once MvvmCross has a data context, the layout is inflated and coloured; the Content
            // check limits this to one time.
            this.DelayBind(() =>
            {
                Campaign?.ToString();

                if (Content == null)
                {
                    Content = AndroidBindingContext.BindingInflate(Resource.Layout.CampaignHeaderView, this);
                    // The background is applied only here, after inflation, and not on later
                    // rebinds.
                    Content.SetBackgroundColor(ThemeService.Instance.PostHeaderBackgroundColor.ToAndroidColor());
                }
            });
        }
        protected CampaignHeaderView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        protected IMvxAndroidBindingContext AndroidBindingContext { get; }

        protected View Content { get; set; }

        [MvxSetToNullAfterBinding]
        public object Campaign
        {
            get
            {
                return AndroidBindingContext.DataContext;
            }
            set
            {
                if (_isAttachedToWindow)
                {
                    // No redraw is requested here; the displayed values update through the
                    // bindings alone.
                    AndroidBindingContext.DataContext = value;
                }
                else
                {
                    // The value waits in the cache for OnAttachedToWindow while the live context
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
            if (_cachedDataContext != null && Campaign == null)
            {
                // The flag is already true, so this assignment binds rather than caching again.
                Campaign = _cachedDataContext;
            }
        }

        protected override void OnDetachedFromWindow()
        {
            // preserve view's DataContext binding.
            _cachedDataContext = Campaign;
            // The view still counts as attached here, so the null clears the live context and
            // keeps the value saved above.
            Campaign = null;

            base.OnDetachedFromWindow();
            // Cleared last, after the null assignment above has taken the attached branch.
            _isAttachedToWindow = false;
        }
    }
}
