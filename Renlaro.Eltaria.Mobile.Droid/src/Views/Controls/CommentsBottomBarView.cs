/*
 * Implements a comments bottom bar that owns its own MvvmCross binding context and inflates its
 * content lazily. The constructor requires an IMvxLayoutInflaterHolder context and queues a
 * delayed bind. On its first run, that bind inflates the bar's layout into this view and applies
 * theme colors and fonts. The ViewModel property is the binding data context, applied only while
 * the view is attached to a window. When detached, the value is cached and the live context
 * cleared; OnAttachedToWindow restores it.
 */
using System;
using Android.Content;
using Android.Graphics;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using MvvmCross.Binding.Attributes;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding.Views;
using Eltaria.Mobile.Core.CrossPlugins;
using Eltaria.Mobile.Core.Services.Theme;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Controls
{
    [Android.Runtime.Register("renlaro.eltaria.mobile.droid.views.controls.CommentsBottomBarView")]
    public class CommentsBottomBarView : ConstraintLayout, IMvxBindingContextOwner
    {
        /// <summary>
        /// Binding context created from the owning context. BindingContext below exposes it
        /// read-only.
        /// </summary>
        protected IMvxAndroidBindingContext AndroidBindingContext { get; }
        protected Android.Views.View Content { get; set; }
        /// <summary>
        /// Holds the data context while the view is detached from the window.
        /// </summary>
        object _cachedDataContext;
        bool _isAttachedToWindow;

        public CommentsBottomBarView(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
            // Binding inflation needs the context to be a layout inflater holder, so any other
            // context is rejected at construction.
            if (!(context is IMvxLayoutInflaterHolder _))
                throw new Exception(
                    "The owning Context for a CommentsBottomBarViewChatBottomBarView must implement LayoutInflater");
            AndroidBindingContext = new MvxAndroidBindingContext(context, (IMvxLayoutInflaterHolder)context);

            // The Content null check makes the inflation and theming run only once, however many
            // times the delayed bind fires.
            this.DelayBind(() =>
            {
                ViewModel?.ToString();
                if (Content == null)
                {
                    Content = AndroidBindingContext.BindingInflate(Resource.Layout.view_comments_bottom_bar, this);
                    Content.SetBackgroundColor(Color.Transparent);
                    InitLayout();
                }
            });
        }

        protected CommentsBottomBarView(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }

        /// <summary>
        /// MvvmCross sets this property to null when it clears bindings.
        /// </summary>
        [MvxSetToNullAfterBinding]
        public object ViewModel
        {
            get { return AndroidBindingContext.DataContext; }
            set
            {
                if (_isAttachedToWindow)
                {
                    AndroidBindingContext.DataContext = value;
                }
                else
                {
                    // While detached, the value is only cached, and any live context is cleared so
                    // bindings stop updating an off-screen view.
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
            // The binding context is fixed at construction, so the setter always throws.
            set { throw new NotImplementedException("BindingContext is readonly in the list item"); }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Clearing bindings and the cached value on dispose releases the references to the
                // data context.
                this.ClearAllBindings();
                _cachedDataContext = null;
            }

            base.Dispose(disposing);
        }

        protected override void OnAttachedToWindow()
        {
            base.OnAttachedToWindow();
            _isAttachedToWindow = true;
            // The cached value is restored only if nothing set a data context while the view was
            // detached.
            if (_cachedDataContext != null && ViewModel == null)
                ViewModel = _cachedDataContext;
        }

        protected override void OnDetachedFromWindow()
        {
            // The value is cached before clearing. The attached flag is reset only after this, so
            // the null assignment goes straight to the live context instead of overwriting the
            // cache.
            _cachedDataContext = ViewModel;
            ViewModel = null;
            base.OnDetachedFromWindow();
            _isAttachedToWindow = false;
        }

        void InitLayout()
        {
            // Applies theme colors and text styles to the inflated content; every looked-up view
            // must exist in the bottom-bar layout or this throws.
            Content.FindViewById<ConstraintLayout>(Resource.Id.cons_background).SetBackgroundColor((ThemeService.Instance.ViewsBackgroundColor.ToAndroidColor()));
            Content.FindViewById<TextView>(Resource.Id.txt_likes).FormatViewText(TypefaceStyle.Normal, 15f);
            Content.FindViewById<TextView>(Resource.Id.txt_comments).FormatViewText(TypefaceStyle.Normal, 15f);
            Content.FindViewById<ImageView>(Resource.Id.img_post_comments).SetColorFilter(ThemeService.Instance.ButtonsColor.ToAndroidColor());
            Content.FindViewById<ImageView>(Resource.Id.img_post_likes).SetColorFilter(ThemeService.Instance.ButtonsColor.ToAndroidColor());
        }
    }
}
