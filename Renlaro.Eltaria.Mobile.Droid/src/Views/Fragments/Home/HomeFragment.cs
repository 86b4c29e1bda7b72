/*
 * Runs the home feed screen. The fragment themes its views and binds the feed list to
 * HomeViewModel through HomeFragmentAdapter and a dictionary of static binding sets keyed by
 * layout id. While resumed, it puts a channel picker into the action bar. When a
 * NewPostAvailableMessage arrives, the fragment stores it, shows a themed popup near the top and
 * closes the popup after five seconds; touching the popup passes the stored message to
 * AddResultToTop or AddResult. A following NewPostsAddedMessage scrolls to the top, and the next
 * ScrollHasEndedMessage calls RemoveOldPosts. Messenger subscriptions, listeners and views are
 * created in OnCreateView and OnViewCreated and released in OnDestroyView, while the view model
 * handler lives from OnViewModelSet to OnDestroy.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reactive.Linq;
using System.Reactive.Concurrency;
using System.Threading;
using System.Threading.Tasks;

using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Graphics;
using Android.Graphics.Drawables;

using AndroidX.AppCompat.App;
using AndroidX.ConstraintLayout.Widget;
using AndroidX.RecyclerView.Widget;

using Bumptech.Glide;
using Google.Android.Material.FloatingActionButton;

using MvvmCross.Platforms.Android;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.Plugin.Messenger;
using MvvmCross.ViewModels;

using Eltaria.Mobile.Core.Messenging;
using Eltaria.Mobile.Core.Messenging.Home;
using Eltaria.Mobile.Core.Services.Theme;
using Eltaria.Mobile.Core.ViewModels.Root;
using Eltaria.Mobile.Core.ViewModels.Home;
using Eltaria.Mobile.Core.ViewModels.Home.MoblockViewModels;
using Eltaria.Mobile.Core.ViewModels.Share;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.EmbeddedResources;

using Renlaro.Eltaria.Mobile.Droid.Views.Activities;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Renlaro.Eltaria.Mobile.Droid.Helpers.Adapters.StaticBindableAdapter;
using Renlaro.Eltaria.Mobile.Droid.Helpers.Adapters.HomeFragmentAdapter;
using Renlaro.Eltaria.Mobile.Droid.Helpers.Adapters.TileTrackingAdapterFolder;
using Renlaro.Eltaria.Mobile.Droid.Listeners;
using Renlaro.Eltaria.Mobile.Droid.Bindings;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Messenging.Messages;
using Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Base;
using Renlaro.Eltaria.Mobile.Droid.Views.Controls.Carousel;
using Renlaro.Eltaria.Mobile.Droid.Helpers.Adapters.BindablePager;
using Renlaro.Eltaria.Mobile.Droid.ViewModels.Share;

using Microsoft.Extensions.Logging.Abstractions;

using IDisposable = System.IDisposable;
using ActionBar = AndroidX.AppCompat.App.ActionBar;
using AColor = Android.Graphics.Color;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Home
{
    using Activity = Android.App.Activity;

    /// <summary>
    /// Shown inside the RootViewModel host's navigation container with fade animations and added to
    /// the back stack. Several methods cast Activity to RootActivity, so the hosting activity must
    /// be a RootActivity or those casts throw InvalidCastException.
    /// </summary>
    [MvxFragmentPresentation(typeof(RootViewModel), Resource.Id.wefoodItNavHostFragment, true, global::Android.Resource.Animation.FadeIn, global::Android.Resource.Animation.FadeOut)]
    [Register("renlaro.eltaria.mobile.droid.views.fragments.home.HomeFragment")]
    public class HomeFragment : FragmentBase<HomeViewModel>, View.IOnClickListener, View.IOnTouchListener, PopupWindow.IOnDismissListener
    {
        /// <summary>
        /// Token for the NewPostAvailableMessage subscription made in OnCreateView; OnDestroyView
        /// passes it by ref to Unsubscribe.
        /// </summary>
        private MvxSubscriptionToken _newPostsToken;
        /// <summary>
        /// Token for NewPostsAddedMessage, which starts the scroll-to-top phase of adding new
        /// posts.
        /// </summary>
        private MvxSubscriptionToken _newPostsAddedToken;
        /// <summary>
        /// Token for ScrollHasEndedMessage, which either finishes adding new posts or shows the
        /// popup again.
        /// </summary>
        private MvxSubscriptionToken _scrollHasEndedToken;

        private FloatingActionButton _fab;
        /// <summary>
        /// Calls LoadNextPostsCommand when the list scrolls near its end; it is created in
        /// OnViewCreated and removed from the list in OnDestroyView.
        /// </summary>
        private HomeLoadMoreOnScrollListener _scrollListener;
        private MvxRecyclerView _recyclerView;

        /// <summary>
        /// Title, chevron and container of the custom action bar view; SetActionBarChannels
        /// replaces all three on every resume, and each of them opens the channel selector through
        /// OnClick.
        /// </summary>
        private TextView _title;
        private ImageView _icon;
        private ConstraintLayout _layout;

        /// <summary>
        /// Popup announcing new posts. It is built once per view in OnCreateView with a focusable
        /// content view; this fragment handles its touches (OnTouch) and its dismissal (OnDismiss).
        /// </summary>
        private PopupWindow _newPostsToast;
        private View _newPostsView;

        private HomeAdapterDataObserver _adapterDataObserver;
        private WorkerShareViewModel _workerShareViewModel;

        /// <summary>
        /// The pending new-posts message. It stays set from the moment the popup shows until the
        /// posts are added at the bottom, old posts are removed after the scroll, a refresh starts
        /// or the view is destroyed; HomeButtonClicked and OnScrollEndedMessageReceived branch on
        /// whether it is null.
        /// </summary>
        private NewPostAvailableMessage _newPostsAvailableMessage;
        /// <summary>
        /// Subscription that dismisses the popup after five seconds. Every path that closes the
        /// popup early disposes it and sets it to null, so a later tick cannot fire against a newer
        /// popup.
        /// </summary>
        private IDisposable _newPostsAvailableTimer;
        /// <summary>
        /// True between the start of a scroll to the top caused by adding posts and the
        /// ScrollHasEndedMessage that follows it; this lets the scroll-end handler tell that scroll
        /// apart from ordinary scrolling.
        /// </summary>
        private bool _hasStartedSmoothScroll;

        protected override int FragmentId => Resource.Layout.fragment_home;

        protected override int SelectedMenuEntryId => "MenuEntryHome".GetMenuEntryViewId();

        protected override bool ShouldLockDrawerMenu => false;

        protected override int SwipeRefreshId => Resource.Id.swipeRefreshLayout;

        /// <summary>
        /// Click handler shared by the action bar title, chevron and layout; it awaits the
        /// channel-selection command and does nothing if no view model is set yet.
        /// </summary>
        public async void OnClick(View v)
        {
            if (ViewModel != null)
            {
                await ViewModel.ShowSelectChannelCommand.ExecuteAsync();
            }
        }

        public override void OnViewModelSet()
        {
            // Attached once the view model exists; OnDestroy detaches it.
            ViewModel.PropertyChanged += ViewModelOnPropertyChanged;
        }

        /// <summary>
        /// Reacts to view model property changes. A channel change retitles the action bar only
        /// when the title view exists and the name is not blank, so a blank name keeps the previous
        /// title. A change to Moblocks or ShareWorkerItems rebuilds the share header, and a refresh
        /// discards the pending new-posts message.
        /// </summary>
        private void ViewModelOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Title
            if (e.PropertyName == nameof(ViewModel.CurrentRequest))
            {
                if (_title == null || ViewModel.CurrentRequest == null || ViewModel.CurrentRequest.ChannelName.IsNullOrWhiteSpace())
                {
                    return;
                }

                _title.Text = ViewModel.CurrentRequest.ChannelName.ToFirstLetterUpperCase();
            }

            if (e.PropertyName == nameof(ViewModel.Moblocks))
            {
                SetShareworkersItems();
            }

            if (e.PropertyName == nameof(ViewModel.IsRefreshing) && ViewModel.IsRefreshing)
            {
                // A refresh reloads the feed, so the posts announced by the popup would be stale;
                // clearing the message also makes the home button fall back to a plain scroll to
                // the top.
                _newPostsAvailableMessage = null;
            }

            if (e.PropertyName == nameof(ViewModel.ShareWorkerItems))
            {
                SetShareworkersItems();
            }
        }

        /// <summary>
        /// Keeps exactly one share header at index 0 of Moblocks while share workers exist, and
        /// removes it when none do. The same WorkerShareViewModel instance is reused, so repeated
        /// calls do not stack headers. For example, [A, B] with two workers becomes [W, A, B], and
        /// a second call only updates W. With zero workers, [W, A, B] goes back to [A, B]. Both
        /// branches end by jumping to the top.
        /// </summary>
        private void SetShareworkersItems()
        {
            if (ViewModel.ShareWorkerItems != null && ViewModel.ShareWorkerItems.Count > 0)
            {
                if (_workerShareViewModel == null)
                {
                    _workerShareViewModel = new WorkerShareViewModel();
                }

                if (ViewModel.Moblocks == null)
                {
                    ViewModel.Moblocks = new MvxObservableCollection<MoblockViewModel>();
                }

                // The header is inserted only when index 0 is not already a WorkerShareViewModel;
                // checking the type rather than the instance avoids a duplicate even if another
                // instance is already there.
                if (ViewModel.Moblocks.Count == 0 || !(ViewModel.Moblocks[0] is WorkerShareViewModel))
                {
                    ViewModel.Moblocks.Insert(0, _workerShareViewModel);                    
                }

                // The header is told whether a live header exists, and receives the current worker
                // list on every call, including calls where no insertion happened.
                _workerShareViewModel.HasLive = ViewModel.LiveHeader is not null;
                _workerShareViewModel.ShareWorkerItems = ViewModel.ShareWorkerItems;
            }
            else
            {
                if (ViewModel.Moblocks != null && ViewModel.Moblocks.Count > 0 && ViewModel.Moblocks[0] is WorkerShareViewModel)
                {
                    ViewModel.Moblocks.RemoveAt(0);
                }
            }

            ScrollToTop();
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            AppLogger.Instance.TrackView(this);

            // We must configure the options menu here to take advantage of the shared views
            ConfigureOptionsMenu();
        }

        /// <summary>
        /// Builds the root view, subscribes to the three messenger messages on the main thread and
        /// builds the new-posts popup. The popup's pill background is a GradientDrawable with a 40
        /// px corner radius in the button colour, and its icon and label use the button text
        /// colour. The popup is focusable and uses a custom animation style.
        /// </summary>
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View rootView = base.OnCreateView(inflater, container, savedInstanceState);
            rootView.SetBackgroundColor(ThemeService.Instance.WallBackgroundColor.ToAndroidColor());

            // Subscriptions are made here and removed in OnDestroyView, so each created view holds
            // exactly one subscription per message type.
            _newPostsToken = EltariaMvxMessenger.Instance.SubscribeOnMainThread<NewPostAvailableMessage>(OnNewPostAvailableMessageReceived);
            _newPostsAddedToken = EltariaMvxMessenger.Instance.SubscribeOnMainThread<NewPostsAddedMessage>(OnNewPostsAddedMessageReceived);
            _scrollHasEndedToken = EltariaMvxMessenger.Instance.SubscribeOnMainThread<ScrollHasEndedMessage>(OnScrollEndedMessageReceived);

            // Inflated without a parent, because the PopupWindow, not the fragment layout, hosts
            // this view.
            _newPostsView = inflater.Inflate(Resource.Layout.popup_new_posts_available, null);
            View linearLayout = _newPostsView.FindViewById<LinearLayout>(Resource.Id.new_posts_available_linear_layout);
            TextView text = linearLayout.FindViewById<TextView>(Resource.Id.new_posts_available_text);
            ImageView icon = linearLayout.FindViewById<ImageView>(Resource.Id.new_posts_available_icon);

            Glide.With(this)
                .Load(Resource.Drawable.ic_expand_less_white_24dp)
                .Into(icon);

            icon.SetColorFilter(
                ThemeService.Instance.ButtonsTextColor.ToAndroidColor());

            GradientDrawable shape = new GradientDrawable();
            shape.SetColor(
                (int) ThemeService.Instance.ButtonsColor.ToAndroidColor());
            shape.SetCornerRadius(40f);
            linearLayout.Background = shape;

            text.Text = Moblocks.TxtNewPostsAvailableLabel;
            ThemeHelper.FormatViewText(text, TypefaceStyle.Normal, 15f);
            text.SetTextColor(
                ThemeService.Instance.ButtonsTextColor.ToAndroidColor());
            text.Gravity = GravityFlags.Center;

            _newPostsToast = new PopupWindow(_newPostsView, ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent, true)
            {
                AnimationStyle = Resource.Style.new_posts_toast_animation
            };
            // Dismissal from any cause goes through OnDismiss, which stops the auto-dismiss timer.
            _newPostsToast.SetOnDismissListener(this);

            // The whole popup acts as a button: any touch on it is handled by OnTouch.
            _newPostsView.SetOnTouchListener(this);

            return rootView;
        }

        /// <summary>
        /// Shows the popup only when the activity is alive, the root activity's current fragment is
        /// this home screen and the popup is not already showing. A message that arrives while the
        /// popup is showing is dropped, not queued. The label text is reset before showing, with an
        /// empty string if the resource label is null. The five-second timer starts after the popup
        /// is scheduled.
        /// </summary>
        private async void OnNewPostAvailableMessageReceived(NewPostAvailableMessage message)
        {
            if (Activity.IsActivityDead())
            {
                return;
            }

            if (!(((RootActivity) Activity).CurrentFragment is HomeFragment))
            {
                return;
            }

            if (_newPostsToast.IsShowing)
            {
                return;
            }

            _newPostsView.FindViewById<TextView>(Resource.Id.new_posts_available_text).Text = Moblocks.TxtNewPostsAvailableLabel ?? "";

            ShowNewPostAvailablePopup(message);

            await StartNewPostAvailablePopupTimer();
        }

        /// <summary>
        /// Starts a one-shot auto-dismiss. Observable.Interval first ticks after five seconds; the
        /// tick is moved to the main thread's SynchronizationContext because PopupWindow must be
        /// touched on the UI thread. The handler then disposes its own subscription, so the
        /// interval never ticks a second time.
        /// </summary>
        private async Task StartNewPostAvailablePopupTimer()
        {
            SynchronizationContext uiContext = await Xamarin.Essentials.MainThread.GetMainThreadSynchronizationContextAsync();
            _newPostsAvailableTimer = Observable.Interval(TimeSpan.FromSeconds(5))
                .ObserveOn(new SynchronizationContextScheduler(uiContext))
                .Subscribe(_ =>
                {
                if (_newPostsToast != null && _newPostsToast.IsShowing)
                {
                    _newPostsToast.Dismiss();
                }

                if (_newPostsAvailableTimer != null)
                {
                    _newPostsAvailableTimer.Dispose();
                    _newPostsAvailableTimer = null;
                }
            });
        }

        /// <summary>
        /// Stores the message and schedules the popup below the action bar. The y offset is
        /// computed in pixels: the density is rounded to a whole number, then the 45 dp action bar,
        /// the status bar height and 8 dp of padding are added. For example, density 2.625 rounds
        /// to 3, giving 135 + 24 plus a 63 px status bar = 222 px. Failures are logged rather than
        /// thrown.
        /// </summary>
        private void ShowNewPostAvailablePopup(NewPostAvailableMessage message)
        {
            try
            {
                if (View == null || message == null || _newPostsToast == null)
                {
                    return;
                }

                _newPostsAvailableMessage = message;

                // With outside touches off, taps elsewhere on the screen do not close the popup;
                // it closes through its own touch, the timer or view destruction.
                _newPostsToast.OutsideTouchable = false;

                //  Lets calculate the popup y position
                int density = Java.Lang.Math.Round(Context.Resources.DisplayMetrics.Density);
                int actionBarHeight = 45 * density;
                int statusBarHeight = Activity.Window.GetStatusBarHeight();
                int padding = 8 * density;
                int totalMargin = (actionBarHeight + statusBarHeight + padding);

                // Posting defers ShowAtLocation until the view has been attached to a window, and
                // the activity and popup are checked again because either may be gone by the time
                // the posted action runs.
                View.Post(() =>
                {
                    if (Activity == null || !Activity.IsActivityAlive() || _newPostsToast == null)
                    {
                        return;
                    }

                    _newPostsToast.ShowAtLocation(View, GravityFlags.Center | GravityFlags.Top, 0, totalMargin);
                });
            }
            catch (Exception exception)
            {
                AppLogger.Instance.TrackException(exception);
            }
        }

        /// <summary>
        /// Sent once the view model has put the new posts in place. The flag is set before jumping
        /// to the top, so the ScrollHasEndedMessage that follows is treated as the end of this
        /// insertion.
        /// </summary>
        private void OnNewPostsAddedMessageReceived(NewPostsAddedMessage message)
        {
            _hasStartedSmoothScroll = true;
            ScrollToTop();
        }

        /// <summary>
        /// If a post-insertion scroll has just ended, old posts are removed using the stored
        /// message and the cycle ends. Otherwise any still-pending message shows the popup again,
        /// so new posts stay announced after an unrelated scroll has stopped. The re-show runs the
        /// same guards, so it does nothing while the popup is already open.
        /// </summary>
        private void OnScrollEndedMessageReceived(ScrollHasEndedMessage message)
        {
            if (_hasStartedSmoothScroll)
            {
                if (ViewModel != null && _newPostsAvailableMessage != null)
                {
                    ViewModel.RemoveOldPosts(_newPostsAvailableMessage);
                    _newPostsAvailableMessage = null;
                }
                _hasStartedSmoothScroll = false;
            }
            else
            {
                if (_newPostsAvailableMessage != null)
                {
                    OnNewPostAvailableMessageReceived(_newPostsAvailableMessage);
                }
            }
        }

        /// <summary>
        /// Themes the credit bar and configures the FAB, the feed list, its adapter, the load-more
        /// listener and the adapter observer. This runs after OnCreateView, so View is available to
        /// SetCustomColors.
        /// </summary>
        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            TextView   userCreditTextView = view.FindViewById<TextView>(Resource.Id.textViewCredit);
            LinearLayout userView         = view.FindViewById<LinearLayout>(Resource.Id.userCreditView);
            ImageView    creditIcon       = view.FindViewById<ImageView>(Resource.Id.imageViewCredit);
            
            userCreditTextView.SetTextColor(ThemeService.Instance.ButtonsTextColor.ToAndroidColor());
            userView.SetBackgroundColor(ThemeService.Instance.ButtonsColor.ToAndroidColor());
            creditIcon.SetColorFilter(ThemeService.Instance.ButtonsTextColor.ToAndroidColor());

            _fab = view.FindViewById<FloatingActionButton>(Resource.Id.shareButton);
            // Invisible rather than Gone, so the button keeps its layout space for users who
            // cannot submit content.
            _fab.Visibility = EltariaApp.Instance.CurrentUserProfile != null && EltariaApp.Instance.CurrentUserProfile.CanSubmitContent
                ? ViewStates.Visible
                : ViewStates.Invisible;
            _fab.Click += FabOnClick;
            _fab.FormatFab();

            _recyclerView = view.FindViewById<MvxRecyclerView>(Resource.Id.recyclerView);
            _recyclerView.HasFixedSize = true;
            SetCustomColors();

            if (_recyclerView != null)
            {
                // The adapter receives the static binding sets built by GetStaticBindingSet, keyed
                // by item layout id.
                _recyclerView.Adapter = new HomeFragmentAdapter(BindingContext as IMvxAndroidBindingContext, GetStaticBindingSet());
                _recyclerView.SetItemAnimator(null); // Without this, an animation happens and fails when sending a post

                // Lets add the listener that will detect when we scroll to the end in order to fetch more publications
                _scrollListener = new HomeLoadMoreOnScrollListener(() => { ViewModel.LoadNextPostsCommand.Execute(); });

                _recyclerView?.AddOnScrollListener(_scrollListener);
            }

            _adapterDataObserver = new HomeAdapterDataObserver();
            _recyclerView.Adapter.RegisterAdapterDataObserver(_adapterDataObserver);
        }

        /// <summary>
        /// Swaps the action bar title for a custom channel view. The mask covers both the title and
        /// custom flags and only the custom flag is set, so the plain title is hidden. A new view
        /// is inflated on every resume, and it receives the current channel name when the view
        /// model already has one.
        /// </summary>
        private void SetActionBarChannels()
        {
            var actionBar = ((RootActivity) Activity).SupportActionBar;

            if (actionBar != null)
            {
                actionBar.SetDisplayOptions(ActionBar.DisplayShowCustom, ActionBar.DisplayShowTitle | ActionBar.DisplayShowCustom);

                var customView = LayoutInflater.Inflate(Resource.Layout.actionbar_channels, null);

                _title  = customView.FindViewById<TextView>(Resource.Id.actionBarTitle);
                _icon   = customView.FindViewById<ImageView>(Resource.Id.actionBarChevron);
                _layout = customView.FindViewById<ConstraintLayout>(Resource.Id.actionBarLayout);

                Glide.With(_icon)
                             .Load("ic_chevron_down_white_24dp".ToDrawableResourceId())
                             .Into(_icon);

                _icon.SetColorFilter(
                    ThemeService.Instance.TopMenuForegroundColor.ToAndroidColor());
                _title.SetTextColor(ThemeService.Instance.TopMenuForegroundColor.ToAndroidColor());

                _title.SetOnClickListener(this);
                _icon.SetOnClickListener(this);
                _layout.SetOnClickListener(this);

                if (ViewModel != null && ViewModel.CurrentRequest != null && ViewModel.CurrentRequest.ChannelName.IsNotNullOrWhiteSpace())
                {
                    _title.Text = ViewModel.CurrentRequest.ChannelName.ToFirstLetterUpperCase();
                }

                // MatchParent in both directions lets the custom view fill the action bar, so the
                // whole bar area is clickable through _layout.
                actionBar.SetCustomView(customView, new AndroidX.AppCompat.App.ActionBar.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent));
            }
        }

        private void FabOnClick(object sender, EventArgs eventArgs)
        {
            if (ViewModel == null)
            {
                return;
            }

            ViewModel.ShowUgcChooserCommand.Execute();
        }

        /// <summary>
        /// Releases everything made for the view: the messenger subscriptions, the timer, the
        /// pending message, the FAB, the popup and its content view, the scroll listener and the
        /// action bar views. Each release is null-checked and the field is nulled, so a repeated
        /// call does nothing.
        /// </summary>
        public override void OnDestroyView()
        {
            base.OnDestroyView();

            EltariaMvxMessenger.Instance.Unsubscribe<NewPostAvailableMessage>(ref _newPostsToken);
            EltariaMvxMessenger.Instance.Unsubscribe<NewPostsAddedMessage>(ref _newPostsAddedToken);
            EltariaMvxMessenger.Instance.Unsubscribe<ScrollHasEndedMessage>(ref _scrollHasEndedToken);

            if (_newPostsAvailableTimer != null)
            {
                _newPostsAvailableTimer.Dispose();
                _newPostsAvailableTimer = null;
            }

            _newPostsAvailableMessage = null;

            if (_fab != null)
            {
                _fab.Click -= FabOnClick;
                _fab.Dispose();
                _fab = null;
            }

            if (_newPostsView != null)
            {
                _newPostsView.SetOnTouchListener(null);
                _newPostsView.Dispose();
                _newPostsView = null;
            }

            if (_newPostsToast != null)
            {
                _newPostsToast.Dismiss();
                _newPostsToast.Dispose();
                _newPostsToast = null;
            }

            _recyclerView?.RemoveOnScrollListener(_scrollListener);
            _scrollListener?.Dispose();
            _scrollListener = null;

            _title?.SetOnClickListener(null);
            _icon?.SetOnClickListener(null);
            _layout?.SetOnClickListener(null);
            _title?.Dispose();
            _icon?.Dispose();
            _layout?.Dispose();
            _title = null;
            _icon = null;
            _layout = null;
        }

        public override void OnDestroy()
        {
            // Detaches the handler attached in OnViewModelSet, so the view model no longer calls
            // into this fragment.
            ViewModel.PropertyChanged -= ViewModelOnPropertyChanged;
            base.OnDestroy();
        }

        public override void OnStart()
        {
            base.OnStart();

            // Repeated on start because OptionsMenu may still have been null when OnCreate ran; in
            // that case ConfigureOptionsMenu returned early.
            ConfigureOptionsMenu();
        }

        public override void OnResume()
        {
            base.OnResume();

            ((RootActivity) Activity).CollapseSearch();
            ((RootActivity) Activity).SetBurgerMenu();
            ((RootActivity) Activity).UnlockDrawerMenu();
            
            // Runs after the root activity has reset its search, burger menu and drawer, so this
            // custom view is what the action bar finally shows.
            SetActionBarChannels();
        }

        public override void OnPause()
        {
            base.OnPause();

            // On revient à la vue topMenu sans les channels
            var actionBar = ((RootActivity)Activity).SupportActionBar;

            if (actionBar != null)
            {
                // Reverses the SetActionBarChannels swap: the title is shown and the custom view
                // is hidden, under the same two-flag mask.
                actionBar.SetDisplayOptions(ActionBar.DisplayShowTitle, ActionBar.DisplayShowTitle | ActionBar.DisplayShowCustom);
            }
        }

        /// <summary>
        /// Builds an action bar with a search button and applies it to the root activity's menu. It
        /// returns early while the activity or its menu is missing, and logs any exception instead
        /// of throwing.
        /// </summary>
        public void ConfigureOptionsMenu()
        {
            try
            {
                var rootActivity = (RootActivity) Activity;

                if (rootActivity?.OptionsMenu == null)
                {
                    return;
                }

                var actionBar = new EltariaActionBarBuilder().ShowSearchButton().Build();
                rootActivity.FormatEltariaMenu(actionBar);
            }
            catch (Exception exception)
            {
                AppLogger.Instance.TrackException(exception);
            }
        }

        /// <summary>
        /// When a new-posts message is pending, the home button acts like touching the popup;
        /// otherwise it just jumps to the top.
        /// </summary>
        public void HomeButtonClicked()
        {
            if (_recyclerView == null)
            {
                return;
            }

            if (_newPostsAvailableMessage != null)
            {
                HandleNewPostsAvailableButtonClicked();
            }
            else
            {
                ScrollToTop();
            }
        }

        /// <summary>
        /// Jumps to position 0 without animation. Because no smooth scroll starts here, it does not
        /// set _hasStartedSmoothScroll.
        /// </summary>
        public void ScrollToTop()
        {
            if (_recyclerView == null)
            {
                return;
            }

            _recyclerView.GetLayoutManager().ScrollToPosition(0);
        }

        /// <summary>
        /// Sets the flag before starting the animated scroll, so the scroll-end handler removes old
        /// posts when this scroll finishes.
        /// </summary>
        private void SmoothScrollToTop()
        {
            if (_recyclerView == null)
            {
                return;
            }

            var smoothScroller = new HomeSmoothScroller(Context);
            smoothScroller.TargetPosition = 0;
            _hasStartedSmoothScroll = true;
            _recyclerView.GetLayoutManager().StartSmoothScroll(smoothScroller);
        }

        /// <summary>
        /// Returning true consumes the touch. The popup is closed and its timer stopped before the
        /// stored message is handed to the view model.
        /// </summary>
        public bool OnTouch(View v, MotionEvent e)
        {
            _newPostsToast.Dismiss();

            if (_newPostsAvailableTimer != null)
            {
                _newPostsAvailableTimer.Dispose();
                _newPostsAvailableTimer = null;
            }

            HandleNewPostsAvailableButtonClicked();
            
            return true;
        }

        /// <summary>
        /// Chooses where the new posts go. CanScrollVertically(-1) is true when content lies above,
        /// meaning the user is not at the top: the posts go through AddResultToTop, and the message
        /// is kept so RemoveOldPosts can use it after the later scroll ends. At the top, AddResult
        /// is used and the message is cleared at once, ending the cycle.
        /// </summary>
        private void HandleNewPostsAvailableButtonClicked()
        {
            if
            (
                ViewModel == null || 
                _newPostsAvailableMessage == null || 
                _recyclerView == null
            )
            {
                return;
            }

            bool canScrollUp = _recyclerView.CanScrollVertically(-1);
            
            if (canScrollUp)
            {
                ViewModel.AddResultToTop(_newPostsAvailableMessage);
            }
            else
            {
                ViewModel.AddResult(_newPostsAvailableMessage);
                _newPostsAvailableMessage = null;
            }
        }

        /// <summary>
        /// Runs for every dismissal, whether from a touch, the timer or OnDestroyView, so no later
        /// tick tries to dismiss it again.
        /// </summary>
        public void OnDismiss()
        {
            if (_newPostsAvailableTimer != null)
            {
                _newPostsAvailableTimer.Dispose();
                _newPostsAvailableTimer = null;
            }
        }

        private void SetCustomColors()
        {
            // Looks up the credit label in the fragment's root view; this must run after
            // OnCreateView has returned a view.
            View view = View.FindViewById<TextView>(Resource.Id.textViewCreditLabel);
            ThemeHelper.FormatViewText((TextView) view, TypefaceStyle.Italic, 15f);
        }

        /// <summary>
        /// Each key is an item layout id. WallsStaticBindings fills in the wall item bindings, then
        /// the carousel card entry is added. Dictionary.Add throws on a duplicate key, so the wall
        /// bindings must not already hold card_carousel.
        /// </summary>
        private IDictionary<int, StaticBindingSet> GetStaticBindingSet()
        {
            var staticBindingSetDictionary = new Dictionary<int, StaticBindingSet>();
            WallsStaticBindings.GetStaticBindingSet(staticBindingSetDictionary, BindingContext as IMvxAndroidBindingContext);
            AddPinnedMoblockBindingSet(staticBindingSetDictionary);
            return staticBindingSetDictionary;
        }

        /// <summary>
        /// For the carousel card, the inner recents list receives its own
        /// CarouselTileTrackingAdapter. That adapter gets a separate dictionary holding only the
        /// item_moblock_card bindings, so the nested cards are styled independently of the outer
        /// feed.
        /// </summary>
        private void AddPinnedMoblockBindingSet(Dictionary<int, StaticBindingSet> staticBindingSetDictionary)
        {
            var bindingSet = new StaticBindingSet();
            bindingSet.Bind<MvxRecyclerView>(Resource.Id.recents_recyclerView).Do(
                recyclerView =>
                {
                    var moblockBindingSetDictionary = new Dictionary<int, StaticBindingSet>();
                    GetPinedIdeaBindingSet(moblockBindingSetDictionary);
                    recyclerView.Adapter = new CarouselTileTrackingAdapter(BindingContext as IMvxAndroidBindingContext, moblockBindingSetDictionary);
                });

            staticBindingSetDictionary.Add(Resource.Layout.card_carousel, bindingSet);
        }

        /// <summary>
        /// Themes each nested card: background colour, title and author fonts, and the view and
        /// comment icons tinted with the primary background colour, while the like icon uses the
        /// not-liked colour. SrcIn keeps each icon's shape and replaces its colour.
        /// </summary>
        private void GetPinedIdeaBindingSet(Dictionary<int, StaticBindingSet> moblockBindingSetDictionnary)
        {
            var bindingSet = new StaticBindingSet();

            bindingSet.Bind<ConstraintLayout>(Resource.Id.card_carousel_layout).Do(
                imageView =>
                    {
                    imageView.SetBackgroundColor(ThemeService.Instance.PostBackgroundColor.ToAndroidColor());
                    });

            bindingSet.Bind<TextView>(Resource.Id.card_carousel_title).Do(
                v =>
            {
                ThemeHelper.FormatViewTitle(v, 17f);
            });

            bindingSet.Bind<TextView>(Resource.Id.card_carousel_author_name).Do(
                v =>
                    {
                        ThemeHelper.FormatViewText(v, TypefaceStyle.Bold, 15f);
                    });

            bindingSet.Bind<ImageView>(Resource.Id.ic_view_on).Do(
                imageView =>
                    {
                        imageView.SetColorFilter(ThemeService.Instance.PrimaryBackgroundColor.ToAndroidColor(), PorterDuff.Mode.SrcIn);
                    });

            bindingSet.Bind<ImageView>(Resource.Id.ic_comments_on).Do(
                imageView =>
                    {
                        imageView.SetColorFilter(ThemeService.Instance.PrimaryBackgroundColor.ToAndroidColor(), PorterDuff.Mode.SrcIn);
            });

            bindingSet.Bind<ImageView>(Resource.Id.ic_likes_on).Do(
                imageView =>
                    {
                        imageView.SetColorFilter(ThemeService.Instance.ActionLikeNotLikedColor.ToAndroidColor(), PorterDuff.Mode.SrcIn);
                    });

            moblockBindingSetDictionnary.Add(Resource.Layout.item_moblock_card, bindingSet);
        }
    }
}
