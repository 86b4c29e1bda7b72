/*
 * Hosts the chat bottom bar as a bindable layout that inflates its content on the first binding
 * and then applies theme colours and fonts to it. The owning context must provide an MvvmCross
 * layout inflater holder. The view model follows the window: the ViewModel setter caches it while
 * the view is detached, OnAttachedToWindow restores it, and OnDetachedFromWindow caches it again
 * and clears the binding.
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
    public class ChatBottomBarView : ConstraintLayout, IMvxBindingContextOwner
    {
        public ChatBottomBarView(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
            // Binding inflation needs the context's inflater holder, so any other context fails
            // here at construction rather than at the first bind.
            if (!(context is IMvxLayoutInflaterHolder))
            {
                throw new Exception("The owning Context for a ChatBottomBarView must implement LayoutInflater");
            }

            AndroidBindingContext = new MvxAndroidBindingContext(context, (IMvxLayoutInflaterHolder)context);

            // Inflation is deferred through DelayBind. The Content null check stops a later data
            // context from inflating the layout a second time.
            this.DelayBind(() =>
            {
                if (ViewModel != null)
                {
                    ViewModel.ToString();
                }
                if (Content == null)
                {
                    Content = AndroidBindingContext.BindingInflate(Resource.Layout.view_chat_bottom_bar, this);

                    Content.SetBackgroundColor(ThemeService.Instance.ViewsBackgroundColor.ToAndroidColor());
                    InitLayout();
                }
            });
        }

        protected ChatBottomBarView(IntPtr javaReference, JniHandleOwnership transfer)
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
                // While detached, the value is only remembered and any current data context is
                // dropped, so no data context stays bound while the view is off-window.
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
            // Only the context created in the constructor is used; assigning another one throws.
            set => throw new NotImplementedException("BindingContext is readonly in the list item");
        }

        protected override void Dispose(bool disposing)
        {
            // Bindings and the cached view model are released only on an explicit dispose, not
            // when the object is finalized.
            if (disposing)
            {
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

            // The flag is set before this assignment, so the setter passes the value to the
            // binding context instead of caching it again. A view model that is already set is not
            // replaced.
            if (_cachedDataContext is not null && ViewModel is null)
                ViewModel = _cachedDataContext;
        }

        protected override void OnDetachedFromWindow()
        {
            // ViewModel is cleared while the attached flag is still true, so the setter clears the
            // data context directly and the value cached on the line above is kept for the next
            // attach.
            _cachedDataContext = ViewModel;
            ViewModel = null;

            base.OnDetachedFromWindow();

            _isAttachedToWindow = false;
        }

        private void InitLayout()
        {
            // None of these lookups is null-checked, so the inflated layout must contain each id.
            // The three type labels are set to normal weight at size 15, and the three icons are
            // tinted with the bottom-menu selected colour.
            Content.FindViewById<ConstraintLayout>(Resource.Id.clMenuContent).SetBackgroundColor(ThemeService.Instance.BottomMenuBackgroundColor.ToAndroidColor());

            ThemeHelper.FormatViewText(Content.FindViewById<TextView>(Resource.Id.vwFriendlyTypeText), TypefaceStyle.Normal, 15);
            ThemeHelper.FormatViewText(Content.FindViewById<TextView>(Resource.Id.vwMassiveTypeText), TypefaceStyle.Normal, 15);
            ThemeHelper.FormatViewText(Content.FindViewById<TextView>(Resource.Id.vwExpertsTypeText), TypefaceStyle.Normal, 15);

            Content.FindViewById<ImageView>(Resource.Id.imgFriendlyType).SetColorFilter(ThemeService.Instance.BottomMenuSelected.ToAndroidColor());
            Content.FindViewById<ImageView>(Resource.Id.imgMassiveType).SetColorFilter(ThemeService.Instance.BottomMenuSelected.ToAndroidColor());
            Content.FindViewById<ImageView>(Resource.Id.imgExpertsType).SetColorFilter(ThemeService.Instance.BottomMenuSelected.ToAndroidColor());
        }
    }
}
