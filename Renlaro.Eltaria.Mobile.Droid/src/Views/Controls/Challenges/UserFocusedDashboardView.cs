/*
 * Hosts one of six dashboard layouts inside a RelativeLayout, chosen by the Type of the bound
 * UserFocusedDashboardViewModel's UserFocusedDashboard and inflated with MvvmCross binding. A
 * deferred bind action in the constructor builds the first layout. Later ViewModel assignments
 * rebuild it only when the dashboard type differs from the one kept in _contentType. The ViewModel
 * setter, _cachedDataContext and _isAttachedToWindow work together to park the data context while
 * the view is off the window and restore it on the next attach.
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
using Eltaria.DataObject.Challenges.UserFocusedDashboards;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.ViewModels.Challenges;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Controls.Challenges
{
    [Register("renlaro.eltaria.mobile.droid.views.controls.challenges.UserFocusedDashboardView")]
    public class UserFocusedDashboardView : RelativeLayout, IMvxBindingContextOwner
    {
        /// <summary>
        /// Holds the data context while the view is detached, or a value assigned while detached.
        /// OnAttachedToWindow writes it back and Dispose drops it.
        /// </summary>
        object _cachedDataContext;
        /// <summary>
        /// Set after base.OnAttachedToWindow and cleared after base.OnDetachedFromWindow. It
        /// decides whether a ViewModel assignment binds at once or is only cached.
        /// </summary>
        bool _isAttachedToWindow;
        /// <summary>
        /// Dashboard type of the layout currently inflated. It stays null until
        /// ChooseUserFocusedDashboard first runs with a view model, so the first type always counts
        /// as a change.
        /// </summary>
        ChallengeUserFocusedDashboardTypeSdo? _contentType;

        public UserFocusedDashboardView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            // The inflater holder is needed to build the binding context below, so any other
            // context fails here at construction.
            if (!(context is IMvxLayoutInflaterHolder))
            {
                throw new Exception("The owning Context for a UserFocusedDashboardView must implement LayoutInflater");
            }

            AndroidBindingContext = new MvxAndroidBindingContext(context, (IMvxLayoutInflaterHolder)context);
            // MvvmCross runs this deferred action once a data context is present. The Content
            // check skips it when a layout is already in place.
            this.DelayBind(() =>
            {
                if (Content == null)
                {
                    ChooseUserFocusedDashboard();
                }
            });
        }

        protected UserFocusedDashboardView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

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
                    // A rebuild needs an existing context or layout, a non-null value and a
                    // changed type. Example: while SimpleChart is shown, a value of type
                    // TopMembers sets the context and swaps in the top people layout, but another
                    // SimpleChart value only rebinds. The cast throws if the value is any other
                    // view model type.
                    if ((AndroidBindingContext.DataContext != null || Content != null) && value != null &&
                        _contentType != ((UserFocusedDashboardViewModel)value).UserFocusedDashboard.Type)
                    {
                        // The context must be set first, because ChooseUserFocusedDashboard reads
                        // ViewModel to pick the layout; in the reverse order it would rebuild for
                        // the old model.
                        AndroidBindingContext.DataContext = value;
                        this.ChooseUserFocusedDashboard();
                    }
                    else
                    {
                        AndroidBindingContext.DataContext = value;
                    }
                }
                else
                {
                    // Off the window the value is only cached and the live context is emptied, so
                    // bindings stop driving a detached view.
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

        private void ChooseUserFocusedDashboard()
        {
            // The old layout is removed before a new one is inflated, so only one dashboard is
            // ever shown.
            if (Content != null)
            {
                this.RemoveAllViews();
                Content?.Invalidate();
            }

            // With no view model the children stay cleared and nothing is inflated.
            if (ViewModel != null)
            {
                var viewModel = ViewModel as UserFocusedDashboardViewModel;
                if (viewModel == null)
                {
                    throw new Exception($"The DataContext must be of type {typeof(ChallengeUserFocusedDashboardSdo)}");
                }

                // Recorded before inflating, so later ViewModel assignments compare against this
                // type.
                _contentType = viewModel.UserFocusedDashboard.Type;

                switch (viewModel.UserFocusedDashboard.Type)
                {
                    case ChallengeUserFocusedDashboardTypeSdo.SimpleChart:
                        // Each case inflates its layout into this view and binds it against
                        // AndroidBindingContext.
                        Content = AndroidBindingContext.BindingInflate(Resource.Layout.DashboardSimpleChartView, this);
                        break;
                    case ChallengeUserFocusedDashboardTypeSdo.SocialActivitySummary:
                        Content = AndroidBindingContext.BindingInflate(Resource.Layout.DashboardSocialActivitySummaryView, this);
                        break;
                    case ChallengeUserFocusedDashboardTypeSdo.SocialPostsSummary:
                        Content = AndroidBindingContext.BindingInflate(Resource.Layout.DashboardSocialPostsSummaryView, this);
                        break;
                    case ChallengeUserFocusedDashboardTypeSdo.SocialReachSummary:
                        Content = AndroidBindingContext.BindingInflate(Resource.Layout.DashboardSocialReachSummaryView, this);
                        break;
                    case ChallengeUserFocusedDashboardTypeSdo.TopItems:
                        Content = AndroidBindingContext.BindingInflate(Resource.Layout.DashboardTopItemsView, this);
                        break;
                    case ChallengeUserFocusedDashboardTypeSdo.TopMembers:
                        Content = AndroidBindingContext.BindingInflate(Resource.Layout.DashboardTopPeopleView, this);
                        break;
                    default:
                        // An unknown type is logged and leaves the view with no dashboard child.
                        AppLogger.Instance.TrackException($"There is no view implementation for {viewModel.UserFocusedDashboard.Type.GetType().FullName}");
                        break;
                }
            }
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
            // The flag is set before the restore, so the ViewModel assignment below takes the
            // attached branch and binds instead of caching again.
            _isAttachedToWindow = true;

            // if our bindings were disconnected, then reconnect them
            if (_cachedDataContext != null && ViewModel == null)
            {
                ViewModel = _cachedDataContext;
            }
        }

        protected override void OnDetachedFromWindow()
        {
            // preserve view's DataContext binding.
            _cachedDataContext = ViewModel;
            // This runs while _isAttachedToWindow is still true, so the null takes the attached
            // branch: it clears the live context without overwriting the cache saved just above.
            ViewModel = null;

            base.OnDetachedFromWindow();
            // Cleared last, so that the null assignment above is handled as an attached one.
            _isAttachedToWindow = false;
        }


    }
}
