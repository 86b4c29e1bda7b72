/*
 * Hosts the statistics row of a wall post inside its own MvvmCross binding context. The
 * constructor inflates the SocialActionsView layout with binding support and then formats its text
 * labels and separator from the theme. The value bound to ViewModel becomes the data context of
 * the inflated bindings; it is parked in _cachedDataContext while the view is detached and
 * restored on attach, so the bindings only hold it while the view is on screen.
 */
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using MvvmCross.Binding;
using MvvmCross.Binding.Attributes;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Extensions;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding.Views;
using Eltaria.Mobile.Core.Services.Theme;
using IMvxInflater = MvvmCross.Platforms.Android.Binding.Views.IMvxLayoutInflaterHolder;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Controls.Wall
{
    [Register("renlaro.eltaria.mobile.droid.views.controls.wall.SocialActionsView")]
    public class SocialActionsView : RelativeLayout, IMvxBindingContextOwner
    {
        public SocialActionsView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            // The binding context is built from the context's MvvmCross layout inflater, so
            // construction fails for any other context.
            if (!(context is IMvxInflater))
            {
                throw new Exception("The owning Context for a SocialActionsView must implement LayoutInflater");
            }

            AndroidBindingContext = new MvxAndroidBindingContext(context, (IMvxInflater) context);

            Content = AndroidBindingContext.BindingInflate(Resource.Layout.SocialActionsView, this);

            // Runs after inflation because it looks up the labels and the separator inside
            // Content.
            InitLayout();
        }

        /// <summary>
        /// Holds the view model while the view is detached, for OnAttachedToWindow to restore.
        /// </summary>
        private object _cachedDataContext;
        private bool _isAttachedToWindow;

        protected IMvxAndroidBindingContext AndroidBindingContext { get; }
        
        protected SocialActionsView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        [MvxSetToNullAfterBinding]
        public object ViewModel
        {
            get => AndroidBindingContext.DataContext;
            set
            {
                // Attached: the view model goes straight to the binding context. Detached: it is
                // cached and any current data context is cleared until the next attach.
                if (_isAttachedToWindow)
                {
                    AndroidBindingContext.DataContext = value;
                    return;
                }

                _cachedDataContext = value;
                if (AndroidBindingContext.DataContext != null)
                {
                    AndroidBindingContext.DataContext = null;
                }
            }
        }

        public IMvxBindingContext BindingContext
        {
            get => AndroidBindingContext;
            // The binding context is created once in the constructor; assigning a new one throws.
            set => throw new NotImplementedException("BindingContext is readonly in the list item");
        }

        protected View Content { get; set; }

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
            // The flag is set first so the setter takes the attached path; the cache only fills an
            // empty data context.
            if (_cachedDataContext != null && ViewModel == null)
            {
                ViewModel = _cachedDataContext;
            }
        }

        protected override void OnDetachedFromWindow()
        {
            _cachedDataContext = ViewModel;
            // Still flagged as attached here, so the setter clears the binding context instead of
            // overwriting the saved view model in the cache with null.
            ViewModel = null;
            base.OnDetachedFromWindow();
            _isAttachedToWindow = false;
        }

        private void InitLayout()
        {
            // All four labels get the date-time text style from ThemeHelper; the lookups use no
            // null checks, so every id must exist in the inflated layout.
            var labelStats = Content.FindViewById<TextView>(Resource.Id.labelStats);
            ThemeHelper.FormatViewTextDateTime(labelStats);
            var labelLikes = Content.FindViewById<TextView>(Resource.Id.labelLikes);
            ThemeHelper.FormatViewTextDateTime(labelLikes);

            var labelStatsShares = Content.FindViewById<TextView>(Resource.Id.labelStatsShares);
            ThemeHelper.FormatViewTextDateTime(labelStatsShares);
            var labelShares = Content.FindViewById<TextView>(Resource.Id.labelShares);
            ThemeHelper.FormatViewTextDateTime(labelShares);

            var labelSeparator = Content.FindViewById<View>(Resource.Id.labelSeparator);
            // The separator is a plain view painted with the theme's list separator colour.
            labelSeparator.SetBackgroundColor(ThemeService.Instance.ListSeparatorColor.ToAndroidColor());
        }
    }
}
