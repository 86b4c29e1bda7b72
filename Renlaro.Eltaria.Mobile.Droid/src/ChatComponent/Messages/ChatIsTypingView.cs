/*
 * Shows the typing indicator as a bindable layout that inflates its content on the first binding,
 * sets the theme background and formats its label. The view model follows the window: it is cached
 * while the view is detached, restored on attach, and cached again and unbound on detach.
 */
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using MvvmCross.Base;
using MvvmCross.Binding.Attributes;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding.Views;
using Eltaria.Mobile.Core.Services.Theme;
using System;

namespace Renlaro.Eltaria.Mobile.Droid.ChatComponent.Messages
{
    public class ChatIsTypingView : ConstraintLayout, IMvxBindingContextOwner
    {
        public ChatIsTypingView(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
            // Any context without a layout inflater holder is rejected here, because the binding
            // context below is built from it.
            if (!(context is IMvxLayoutInflaterHolder))
            {
                throw new Exception("The owning Context for a ChatIsTypingView must implement LayoutInflater");
            }

            AndroidBindingContext = new MvxAndroidBindingContext(context, (IMvxLayoutInflaterHolder)context);

            // The layout is inflated inside DelayBind, and only while Content is still null, so
            // repeated bindings reuse the inflated content.
            this.DelayBind(() =>
            {
                if (ViewModel != null)
                {
                    ViewModel.ToString();
                }
                if (Content == null)
                {
                    Content = AndroidBindingContext.BindingInflate(Resource.Layout.view_chat_is_typing, this);

                    Content.SetBackgroundColor(ThemeService.Instance.ViewsBackgroundColor.ToAndroidColor());
                    InitLayout();
                }
            });
        }

        protected ChatIsTypingView(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }

        private object _cachedDataContext;

        protected IMvxAndroidBindingContext AndroidBindingContext { get; }
        protected View Content { get; set; }

        [MvxSetToNullAfterBinding]
        public object ViewModel
        {
            get
            {
                return AndroidBindingContext.DataContext;
            }
            set
            {
                // When the view is off-window, the value is kept in the cache and the current data
                // context is cleared, so the binding holds nothing until the view is attached.
                if (_isAttachedToWindow)
                {
                    AndroidBindingContext.DataContext = value;
                }
                else
                {
                    _cachedDataContext = value;
                    if (AndroidBindingContext.DataContext != null)
                        AndroidBindingContext.DataContext = null;
                }
            }
        }

        public IMvxBindingContext BindingContext
        {
            get => AndroidBindingContext;
            set => throw new NotImplementedException("BindingContext is readonly in the list item");
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Bindings and the cache are cleared only when disposing is true, before the base
                // class releases the view.
                this.ClearAllBindings();

                _cachedDataContext = null;
            }
            base.Dispose(disposing);
        }

        private bool _isAttachedToWindow;

        protected override void OnAttachedToWindow()
        {
            base.OnAttachedToWindow();

            _isAttachedToWindow = true;

            // The attached flag is already true, so this assignment goes straight to the binding
            // context. A view model set since then takes priority over the cached one.
            if (_cachedDataContext is not null && ViewModel is null)
                ViewModel = _cachedDataContext;
        }

        protected override void OnDetachedFromWindow()
        {
            // The order matters: the current value is cached first, then cleared while the flag is
            // still true, so the setter does not overwrite the cache with null.
            _cachedDataContext = ViewModel;
            ViewModel = null;

            base.OnDetachedFromWindow();

            _isAttachedToWindow = false;
        }

        private void InitLayout()
        {
            // The label is set to normal weight at size 12. The lookup is not null-checked, so the
            // layout must contain this id.
            ThemeHelper.FormatViewText(Content.FindViewById<TextView>(Resource.Id.lblContent), TypefaceStyle.Normal, 12);
        }
    }
}
