/*
 * A bindable MvvmCross frame that inflates the user image layout once a data context first
 * arrives. Its view model reaches the binding context only while the view is in a window.
 * Detaching caches it and clears the binding context; attaching restores it. Unlike some bound
 * views, setting the view model does not force a redraw.
 */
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
using System;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Controls.User
{
    [Register("renlaro.eltaria.mobile.droid.views.controls.user.UserImageView")]
    public class UserImageView : FrameLayout, IMvxBindingContextOwner
    {
        private object _cachedDataContext;
        private bool _isAttachedToWindow;

        public UserImageView(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
            // The context itself must hold an MvvmCross layout inflater; a wrapper is not
            // unwrapped, and anything else throws here.
            if (!(context is IMvxLayoutInflaterHolder))
            {
                throw new Exception("The owning Context for a MvxChatMessageReactionsView must implement LayoutInflater");
            }

            AndroidBindingContext = new MvxAndroidBindingContext(context, (IMvxLayoutInflaterHolder)context);

            // DelayBind runs this when a data context is present; the Content check keeps the
            // inflation to a single time.
            this.DelayBind(() =>
            {
                if (ViewModel != null)
                {
                    var dummy = ViewModel.ToString();
                }

                if(Content == null)
                {
                    Content = AndroidBindingContext.BindingInflate(Resource.Layout.user_image_view, this);
                }
            });
        }
        protected UserImageView(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }


        protected IMvxAndroidBindingContext AndroidBindingContext { get; }

        protected View Content { get; set; }

        [MvxSetToNullAfterBinding]
        public object ViewModel
        {
            get { return AndroidBindingContext.DataContext; }
            set
            {
                // While attached, the value goes straight to the binding context. Otherwise it is
                // cached, and any current data context is dropped.
                if (_isAttachedToWindow)
                {
                    AndroidBindingContext.DataContext = value;
                }
                else
                {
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
            get => AndroidBindingContext;
            set => throw new NotImplementedException("BindingContext is readonly in the list item");
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Clears the bindings and the cached view model before the base dispose.
                this.ClearAllBindings();

                _cachedDataContext = null;
            }

            base.Dispose(disposing);
        }

        protected override void OnAttachedToWindow()
        {
            base.OnAttachedToWindow();

            _isAttachedToWindow = true;

            // The flag is set first, so the cached view model goes straight back to the binding
            // context. The restore is skipped if a data context is already present.
            if (_cachedDataContext != null && ViewModel == null)
            {
                ViewModel = _cachedDataContext;
            }
        }

        protected override void OnDetachedFromWindow()
        {
            // Caching happens before clearing. The flag is still true, so the null clears the
            // binding context directly; the flag is reset after the base call.
            _cachedDataContext = ViewModel;
            ViewModel = null;
            base.OnDetachedFromWindow();
            _isAttachedToWindow = false;
        }
    }
}
