/*
 * A ConstraintLayout header control that owns its own MvvmCross Android binding context. It
 * inflates the header layout once, inside a delayed bind, and then applies theme colours and fixed
 * strings to the child views it finds. While the view is detached from the window, the view-model
 * waits in a cache field. On attach it is pushed into the binding context, and on detach it is
 * moved back into the cache. When the app reports more than one user company, tapping the header
 * publishes a message asking to flip the companies menu's visibility.
 */
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Messenging.Messages;
using MvvmCross.Base;
using MvvmCross.Binding.Attributes;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding.Views;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Core;
using Eltaria.Mobile.Core.Messenging;
using Eltaria.Mobile.Core.Services.Theme;
using Eltaria.Mobile.Core.ViewModels.Root.Menus;
using Eltaria.Mobile.EmbeddedResources;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Controls
{
    [Register("renlaro.eltaria.mobile.droid.views.controls.HeaderView")]
    public class HeaderView
            : ConstraintLayout,
              IMvxBindingContextOwner
    {
        /// <summary>
        /// Holds the view-model while the view is off the window. The ViewModel setter fills it
        /// before attach and OnDetachedFromWindow fills it on detach. OnAttachedToWindow reads it,
        /// and Dispose drops it.
        /// </summary>
        private object _cachedDataContext;
        /// <summary>
        /// Raised after the base attach and lowered after the base detach. The ViewModel setter
        /// uses it to choose between the binding context and the cache.
        /// </summary>
        private bool _isAttachedToWindow;

        /// <summary>
        /// Runtime constructor for wrapping an existing Java object; it creates no binding context
        /// and schedules no inflation.
        /// </summary>
        protected HeaderView(IntPtr javaReference, JniHandleOwnership transfer)
                : base(javaReference, transfer)
        {
        }

        public HeaderView(Context context, IAttributeSet attrs)
                : base(context, attrs)
        {
            // MvxAndroidBindingContext needs the context to also be the layout inflater holder, so
            // any other context throws before binding is set up.
            if (!(context is IMvxLayoutInflaterHolder))
                throw new Exception("The owning Context for a HeaderView must implement LayoutInflater");

            AndroidBindingContext = new MvxAndroidBindingContext(context, (IMvxLayoutInflaterHolder)context);

            // The action is queued on the binding context and runs when a data context is applied,
            // so inflation waits until a view-model exists.
            this.DelayBind(
                    () =>
                    {
                        var dataContext = AndroidBindingContext.DataContext;

                        _ = dataContext?.ToString();

                        // The null check means the layout is inflated only once. Later
                        // data-context changes reuse the same content and its bindings.
                        if (Content is null)
                        {
                            // BindingInflate wires the layout's declared bindings to this view's
                            // context and uses this view as the parent.
                            Content = AndroidBindingContext.BindingInflate(Resource.Layout.item_header, this);
                            InitViews();
                        }
                    });
        }

        /// <summary>
        /// Subscribed only when there are several companies. The data context must be a
        /// MenuHeaderViewModel for the cast to succeed. If IsCompaniesMenuVisible is false, the
        /// message carries true, and if it is true, the message carries false.
        /// </summary>
        private void ArrowOnClick(object sender, EventArgs eventArgs)
        {
            var viewModel = (MenuHeaderViewModel)AndroidBindingContext.DataContext;
            EltariaMvxMessenger.Instance.Publish(new ToggleCompaniesMenuMessage(this, !viewModel.IsCompaniesMenuVisible));
        }

        protected IMvxAndroidBindingContext AndroidBindingContext { get; }

        protected View Content { get; set; }

        /// <summary>
        /// MvvmCross sets this property to null when bindings are cleared. If the view is detached
        /// at that point, the setter stores null in the cache.
        /// </summary>
        [MvxSetToNullAfterBinding]
        public object ViewModel
        {
            get
            {
                return AndroidBindingContext.DataContext;
            }
            set
            {
                // A value set before the view reaches the window is kept in the cache and applied
                // later by OnAttachedToWindow.
                if (_isAttachedToWindow)
                    AndroidBindingContext.DataContext = value;
                else
                    _cachedDataContext = value;
            }
        }

        /// <summary>
        /// Exposes the Android binding context through the owner interface; it cannot be replaced,
        /// so the setter throws.
        /// </summary>
        public IMvxBindingContext BindingContext
        {
            get => AndroidBindingContext;
            set => throw new NotImplementedException("BindingContext is readonly in the list item");
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Bindings are cleared before the cached view-model is released, and the base
                // class disposes last.
                this.ClearAllBindings();
                _cachedDataContext = null;
            }

            base.Dispose(disposing);
        }

        protected override void OnAttachedToWindow()
        {
            base.OnAttachedToWindow();
            _isAttachedToWindow = true;

            // The cache is applied only when the context is empty, so a value written directly
            // after attach is not overwritten.
            if (_cachedDataContext != null && AndroidBindingContext.DataContext == null)
                AndroidBindingContext.DataContext = _cachedDataContext;
        }

        protected override void OnDetachedFromWindow()
        {
            // Moving the context into the cache before clearing it lets a later re-attach restore
            // the same view-model.
            _cachedDataContext = AndroidBindingContext.DataContext;
            AndroidBindingContext.DataContext = null;

            base.OnDetachedFromWindow();

            _isAttachedToWindow = false;
        }

        /// <summary>
        /// Every lookup is null-checked, so a layout missing any of these ids still works. The
        /// theme colour is read at call time, so views keep the colour that was current when this
        /// ran.
        /// </summary>
        public void InitViews()
        {
            if (Content == null)
                return;

            global::Android.Widget.ImageView topLeftButton = Content.FindViewById<global::Android.Widget.ImageView>(Resource.Id.topLeftButton);
            topLeftButton?.SetColorFilter(ThemeService.Instance.MenuHeaderForegroundColor.ToAndroidColor());

            TextView adminNameTextView = Content.FindViewById<TextView>(Resource.Id.adminNameTextView);
            if (adminNameTextView != null)
            {
                adminNameTextView.Text = MenuStrings.MenuEntryAdmin;
                adminNameTextView.SetTextColor(ThemeService.Instance.MenuHeaderForegroundColor.ToAndroidColor());
            }

            ImageView arrowView = Content.FindViewById<ImageView>(Resource.Id.arrowImageView);
            if (arrowView != null)
            {
                // The company count decides the arrow. Two or more shows it and makes the whole
                // content clickable, while zero or one hides it and leaves the click handler
                // alone.
                var userCompanies = EltariaApp.Instance.UserCompanies.Safe();
                if (userCompanies.Count > 1)
                {
                    arrowView.Visibility = ViewStates.Visible;

                    // Removing the handler before adding it keeps exactly one subscription if
                    // InitViews runs again.
                    Content.Click -= ArrowOnClick;
                    Content.Click += ArrowOnClick;
                }
                else
                {
                    arrowView.Visibility = ViewStates.Gone;
                }

                arrowView.SetColorFilter(ThemeService.Instance.MenuHeaderForegroundColor.ToAndroidColor());
            }

            TextView rankLabelTextView = Content.FindViewById<TextView>(Resource.Id.rankLabelTextView);
            if (rankLabelTextView != null)
            {
                rankLabelTextView.Text = MenuStrings.TxtMenuHeaderRankLabel;
                rankLabelTextView.SetTextColor(ThemeService.Instance.MenuHeaderForegroundColor.ToAndroidColor());
            }

            // For this view and the ones below, only the text colour is set; this method assigns
            // them no text.
            TextView rankValueTextView = Content.FindViewById<TextView>(Resource.Id.rankValueTextView);
            if (rankValueTextView != null)
                rankValueTextView.SetTextColor(ThemeService.Instance.MenuHeaderForegroundColor.ToAndroidColor());

            TextView pointsLabelTextView = Content.FindViewById<TextView>(Resource.Id.pointsLabelTextView);
            if (pointsLabelTextView != null)
                pointsLabelTextView.SetTextColor(ThemeService.Instance.MenuHeaderForegroundColor.ToAndroidColor());

            TextView pointsValueTextView = Content.FindViewById<TextView>(Resource.Id.pointsValueTextView);
            if (pointsValueTextView != null)
                pointsValueTextView.SetTextColor(ThemeService.Instance.MenuHeaderForegroundColor.ToAndroidColor());

            TextView followersLabelTextView = Content.FindViewById<TextView>(Resource.Id.followersLabelTextView);
            if (followersLabelTextView != null)
                followersLabelTextView.SetTextColor(ThemeService.Instance.MenuHeaderForegroundColor.ToAndroidColor());

            TextView followersValueTextView = Content.FindViewById<TextView>(Resource.Id.followersValueTextView);
            if (followersValueTextView != null)
                followersValueTextView.SetTextColor(ThemeService.Instance.MenuHeaderForegroundColor.ToAndroidColor());

            TextView adminCompanyEntryTextView = Content.FindViewById<TextView>(Resource.Id.adminCompanyEntryTextView);
            if (adminCompanyEntryTextView != null)
                adminCompanyEntryTextView.SetTextColor(ThemeService.Instance.MenuHeaderForegroundColor.ToAndroidColor());
        }
    }
}
