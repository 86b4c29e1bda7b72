/*
 * Shows a countdown as days, hours, minutes and seconds, using an MvvmCross binding context that
 * the view owns itself. The constructor builds that context from the given Context, or from its
 * base context if the given one cannot inflate layouts. It then delays inflating view_countdown
 * until binding happens, and applies theme fonts and colours once the layout is inflated. The
 * ViewModel is only passed to the binding context while the view is attached to a window.
 * Otherwise it is cached, and the attach and detach handlers swap the cached value and the live
 * DataContext.
 */
using System;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;

using MvvmCross.Base;
using MvvmCross.Binding.Attributes;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding.Views;

using Object = Java.Lang.Object;
using Renlaro.Eltaria.Mobile.Droid.Helpers;

using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Eltaria.Mobile.Core.Services.Theme;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Controls.Challenges
{
    [Register("renlaro.eltaria.mobile.droid.views.controls.challenges.CountdownView")]
    public class CountdownView : LinearLayout, IMvxBindingContextOwner
    {
        private object _cachedDataContext;
        
        private bool _isAttachedToWindow;

        public CountdownView(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
            // This branch uses the Context directly as the inflater holder. The else branch
            // unwraps one ContextWrapper level, and the direct cast there throws
            // InvalidCastException if the Context is not a ContextWrapper.
            if (context is IMvxLayoutInflaterHolder)
            {
                AndroidBindingContext = new MvxAndroidBindingContext(context, (IMvxLayoutInflaterHolder) context, null);
                this.DelayBind(
                    () =>
                    {
                        if (ViewModel != null)
                            ViewModel.ToString();
                        // This guard makes sure the layout is inflated and themed only once, even
                        // if the delayed bind action runs again.
                        if (Content != null)
                            return;
                        // BindingInflate creates the bindings declared in view_countdown against
                        // this view's own binding context.
                        Content = AndroidBindingContext.BindingInflate(Resource.Layout.view_countdown, this);
                        InitLayout();
                    }
                    
                    );
            }
            else
            {
                var baseContext = ((ContextWrapper) context).BaseContext;
                if (!(baseContext is IMvxLayoutInflaterHolder layoutInflaterHolder)
                )
                    throw new Exception(
                        "The owning Context for a CountdownView must implement LayoutInflater");
                AndroidBindingContext = new MvxAndroidBindingContext(baseContext, layoutInflaterHolder, null);
                this.DelayBind(
                    () =>
                    {
                        if (ViewModel != null)
                            ViewModel.ToString();
                        if (Content != null)
                            return;
                        Content = AndroidBindingContext.BindingInflate(Resource.Layout.view_countdown, this);
                        InitLayout();
                    }
                    
                    );
            }
        }

        /// <summary>
        /// This constructor is used by the Android runtime to wrap an existing Java object. It does
        /// not assign AndroidBindingContext, so that property stays null on this path.
        /// </summary>
        protected CountdownView(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }

        protected IMvxAndroidBindingContext AndroidBindingContext { get; }

        protected View Content { get; set; }

        [MvxSetToNullAfterBinding]
        public new object ViewModel
        {
            get { return ((IMvxDataConsumer) AndroidBindingContext).DataContext; }
            set
            {
                // While the view is attached, the value goes straight to the binding context, and
                // both the content and this view are redrawn.
                if (_isAttachedToWindow)
                {
                    ((IMvxDataConsumer) AndroidBindingContext).DataContext = value;
                    Content?.Invalidate();
                    Invalidate();
                }
                else
                {
                    // While the view is detached, the value is only kept in the cache. Any live
                    // DataContext is cleared so bindings do not update views that are off screen.
                    _cachedDataContext = value;
                    if (((IMvxDataConsumer) AndroidBindingContext).DataContext != null)
                        ((IMvxDataConsumer) AndroidBindingContext).DataContext = null;
                }
            }
        }

        public new IMvxBindingContext BindingContext
        {
            get
            {
                return AndroidBindingContext;
            }
            // The binding context is created in the constructor and cannot be replaced from
            // outside.
            set { throw new NotImplementedException("BindingContext is readonly in the list item"); }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Releases the bindings and the cached view model together, so neither outlives
                // the view.
                this.ClearAllBindings();
                _cachedDataContext = null;
            }

            base.Dispose(disposing);
        }

        protected override void OnAttachedToWindow()
        {
            base.OnAttachedToWindow();
            _isAttachedToWindow = true;
            // The cached value is restored only if there is one and no view model has been set
            // since the view was detached.
            if (_cachedDataContext == null)
                return;
            if (ViewModel != null)
                return;
            ViewModel = _cachedDataContext;
        }

        protected override void OnDetachedFromWindow()
        {
            // The order here matters. The current view model is cached first, and ViewModel = null
            // runs while _isAttachedToWindow is still true. That way the setter clears the
            // DataContext directly. If the flag were reset before this line, the setter would
            // overwrite the cache with null and the view model would be lost on reattach.
            _cachedDataContext = ViewModel;
            ViewModel = null;

            base.OnDetachedFromWindow();

            _isAttachedToWindow = false;
        }

        private void InitLayout()
        {
            // The four number fields and the days title all use the title style at size 17 in
            // ButtonsColor. The hours, minutes and seconds titles use the normal text style at
            // size 13 and keep their layout colour.
            var txtDays = Content.FindViewById<TextView>(Resource.Id.txt_days);

            ThemeHelper.FormatViewTitle(txtDays, size: 17);
            txtDays.SetTextColor(ThemeService.Instance.ButtonsColor.ToAndroidColor());

            var txtHours = Content.FindViewById<TextView>(Resource.Id.txt_hours);

            ThemeHelper.FormatViewTitle(txtHours, size: 17);
            txtHours.SetTextColor(ThemeService.Instance.ButtonsColor.ToAndroidColor());

            var txtMinutes = Content.FindViewById<TextView>(Resource.Id.txt_minutes);

            ThemeHelper.FormatViewTitle(txtMinutes, size: 17);
            txtMinutes.SetTextColor(ThemeService.Instance.ButtonsColor.ToAndroidColor());

            var txtSeconds = Content.FindViewById<TextView>(Resource.Id.txt_seconds);
            
            ThemeHelper.FormatViewTitle(txtSeconds, size: 17);
            txtSeconds.SetTextColor(ThemeService.Instance.ButtonsColor.ToAndroidColor());

            var txtDaysTitle = Content.FindViewById<TextView>(Resource.Id.txt_days_title);

            ThemeHelper.FormatViewTitle(txtDaysTitle, size: 17);
            txtDaysTitle.SetTextColor(ThemeService.Instance.ButtonsColor.ToAndroidColor());

            var txtHoursTitle = Content.FindViewById<TextView>(Resource.Id.txt_hours_title);

            ThemeHelper.FormatViewText(txtHoursTitle, TypefaceStyle.Normal, 13);

            var txtMinutesTitle = Content.FindViewById<TextView>(Resource.Id.txt_minutes_title);

            ThemeHelper.FormatViewText(txtMinutesTitle, TypefaceStyle.Normal, 13);

            var txtSecondsTitle = Content.FindViewById<TextView>(Resource.Id.txt_seconds_title);

            ThemeHelper.FormatViewText(txtSecondsTitle, TypefaceStyle.Normal, 13);
        }
    }
}
