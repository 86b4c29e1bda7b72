/*
 * Shows the approve and reject actions for a bookmarked post in a ConstraintLayout. It inflates
 * one bound layout and colours its parts from ThemeService. The constructor's deferred bind action
 * inflates and themes the layout once. After that, ViewModel assignments go straight to the
 * binding context while the view is on the window, and they redraw it. Detach saves the context in
 * _cachedDataContext and clears it, attach writes it back, and Dispose clears both bindings and
 * cache so nothing is restored afterwards.
 */
using System;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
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
using Eltaria.Mobile.Core.Services.Theme;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Controls.Wall
{
    [Register("renlaro.eltaria.mobile.droid.views.controls.wall.BookmarkedPostActionsView")]
    public class BookmarkedPostActionsView : ConstraintLayout, IMvxBindingContextOwner
    {
        /// <summary>
        /// Holds the context saved at detach or assigned while detached, for OnAttachedToWindow to
        /// restore.
        /// </summary>
        object _cachedDataContext;
        /// <summary>
        /// True between attach and detach, and it routes each ViewModel assignment.
        /// </summary>
        bool _isAttachedToWindow;

        public BookmarkedPostActionsView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            // A context that does not implement IMvxLayoutInflaterHolder cannot supply the
            // inflater that BindingInflate uses, so construction fails.
            if (!(context is IMvxLayoutInflaterHolder))
            {
                throw new Exception("The owning Context for a BookmarkedPostActionsView must implement LayoutInflater");
            }

            AndroidBindingContext = new MvxAndroidBindingContext(context, (IMvxLayoutInflaterHolder)context);
            // Deferred by MvvmCross until a data context is present.
            this.DelayBind(() =>
            {
                ViewModel?.ToString();

                // Inflating and theming happen only while Content is unset, which keeps the layout
                // from being added twice if this action runs again.
                if (Content == null)
                {
                    Content = AndroidBindingContext.BindingInflate(Resource.Layout.BookmarkedPostActionsView, this);
                    // Theming needs the inflated children, so it comes after BindingInflate.
                    InitView();
                }
            });
        }

        protected BookmarkedPostActionsView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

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
                if (_isAttachedToWindow)
                {
                    // The new context reaches the bindings at once. The inner layout and this view
                    // are then invalidated so they redraw with the new values.
                    AndroidBindingContext.DataContext = value;
                    this.Content?.Invalidate();
                    this.Invalidate();
                }
                else
                {
                    // Off the window the value is kept for OnAttachedToWindow and the live context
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
            if (_cachedDataContext != null && ViewModel == null)
            {
                // This goes through the setter with the flag already true, so it binds rather than
                // caching again.
                ViewModel = _cachedDataContext;
            }
        }

        protected override void OnDetachedFromWindow()
        {
            // preserve view's DataContext binding.
            _cachedDataContext = ViewModel;
            // The flag is still true here, so the null takes the attached branch: the context
            // clears and the cache saved just above survives.
            ViewModel = null;

            base.OnDetachedFromWindow();
            // Cleared only after the null assignment has been handled as an attached one.
            _isAttachedToWindow = false;
        }

        private void InitView()
        { 
            // Before inflation there are no children to theme, so nothing happens.
            if (Content != null)
            {
                // Every id looked up in this block must exist in the inflated layout, because the
                // results are used without null checks.
                var divider = Content.FindViewById<View>(Resource.Id.bookmarkedPostActionsDividerView);
                divider.SetBackgroundColor(ThemeService.Instance.ListSeparatorColor.ToAndroidColor());

                var approveButton = Content.FindViewById<TextView>(Resource.Id.bookmarkedPostActionApproveButton);
                // The approve button takes the theme's button text and button background colours.
                ThemeHelper.FormatViewText(approveButton, TypefaceStyle.Normal, 13);
                approveButton.SetTextColor(ThemeService.Instance.ButtonsTextColor.ToAndroidColor());
                approveButton.SetBackgroundColor(ThemeService.Instance.ButtonsColor.ToAndroidColor());

                var approveImageView = Content.FindViewById<ImageView>(Resource.Id.bookmarkedPostActionApproveImageView);
                // Both action icons and both status labels below share ActionShareNotSharedColor.
                approveImageView.SetColorFilter(ThemeService.Instance.ActionShareNotSharedColor.ToAndroidColor());

                var approvedTextView = Content.FindViewById<TextView>(Resource.Id.bookmarkedPostActionApprovedTextView);
                ThemeHelper.FormatViewText(approvedTextView, TypefaceStyle.Normal, 13);
                approvedTextView.SetTextColor(ThemeService.Instance.ActionShareNotSharedColor.ToAndroidColor());
                // The approved and rejected labels both sit on the post background colour.
                approvedTextView.SetBackgroundColor(ThemeService.Instance.PostBackgroundColor.ToAndroidColor());

                var rejectImageView = Content.FindViewById<ImageView>(Resource.Id.bookmarkedPostActionRejectImageView);
                rejectImageView.SetColorFilter(ThemeService.Instance.ActionShareNotSharedColor.ToAndroidColor());

                var rejectedTextView = Content.FindViewById<TextView>(Resource.Id.bookmarkedPostActionRejectedTextView);
                ThemeHelper.FormatViewText(rejectedTextView, TypefaceStyle.Normal, 13);
                rejectedTextView.SetTextColor(ThemeService.Instance.ActionShareNotSharedColor.ToAndroidColor());
                rejectedTextView.SetBackgroundColor(ThemeService.Instance.PostBackgroundColor.ToAndroidColor());
            }
        }
    }
}
