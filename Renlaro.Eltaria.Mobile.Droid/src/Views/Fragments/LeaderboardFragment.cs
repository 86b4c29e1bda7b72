/*
 * Shows the leaderboard screen. When there are top users it shows a three-step animated podium, a
 * general list built from NextLeaderboard and a personal list built from PersonnalLeaderboard;
 * otherwise an empty text replaces them. InitBoard builds the board once from OnCreateView with
 * whatever data the view model already holds. ViewModelPropertyChangedImpl rebuilds it on the same
 * kept root view when IsLeaderboardsLoaded becomes true. Both paths share the _v, _podium and
 * three animation fields. The handler is attached in OnViewModelSet and detached in OnDestroy, and
 * a tap on a podium user runs the view model's user-detail command.
 */
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Views.Animations;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using AndroidX.SwipeRefreshLayout.Widget;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Views.Activities;
using Renlaro.Eltaria.Mobile.Droid.Views.Adapters;
using Renlaro.Eltaria.Mobile.Droid.Views.Controls;
using Bumptech.Glide;
using Google.Android.Material.FloatingActionButton;
using Google.Android.Material.Snackbar;
using MvvmCross;
using MvvmCross.Binding.Extensions;
using MvvmCross.Commands;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding.Views;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using MvvmCross.Platforms.Android.Views.Fragments;
using Newtonsoft.Json.Linq;
using Eltaria.DataObject.User.Leaderboard;
using Eltaria.Mobile.Core.ViewModels;
using Eltaria.Mobile.Core.ViewModels.Root;
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Graphics;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.Messenging;
using Eltaria.Mobile.Core.Services.Theme;
using Eltaria.Mobile.Core.ViewModels.ForumDetails;
using Eltaria.Mobile.Core.ViewModels.ForumDetails.Tabs;
using Eltaria.Mobile.EmbeddedResources;
using Eltaria.Mobile.Core.ViewModels.Leaderboard;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments
{
    /// <summary>
    /// Presented inside the RootViewModel host's content_frame container, entering with the
    /// push-left animations and leaving with the push-right ones, and added to the back stack.
    /// </summary>
    [MvxFragmentPresentation(typeof(RootViewModel), Resource.Id.content_frame, true, Resource.Animation.push_left_in, Resource.Animation.push_left_out, Resource.Animation.push_right_in, Resource.Animation.push_right_out, AddToBackStack = true)]
    [Register("renlaro.eltaria.mobile.droid.views.fragments.LeaderboardFragment")]
    public class LeaderboardFragment : OldFragmentBase<LeaderboardViewModel>
    {
        #region Properties
        /// <summary>
        /// The layout that OldFragmentBase.OnCreateView inflates through BindingInflate and then
        /// paints with the theme background colour.
        /// </summary>
        protected override int FragmentId => Resource.Layout.fragment_leaderboard;
        /// <summary>
        /// The leaderboard is a first-level screen, so the drawer stays usable, matching the burger
        /// button below.
        /// </summary>
        protected override bool ShouldLockDrawerMenu => false;
        /// <summary>
        /// Lets the base class theme the swipe spinner in OnStart and stop it again in OnStop;
        /// without it the lookup finds no swipe layout.
        /// </summary>
        protected override int SwipeRefreshId => Resource.Id.swipeRefreshLayout;
        /// <summary>
        /// Resolved from the entry name through GetMenuEntryViewId each time it is read;
        /// SelectMenuEntry reads it before the layout is inflated.
        /// </summary>
        protected override int SelectedMenuEntryId => "MenuEntryLeaderboard".GetMenuEntryViewId();
        #endregion

        #region Members

        /// <summary>
        /// Root view returned by OnCreateView, kept so the property-changed handler can rebuild the
        /// board later on the same views.
        /// </summary>
        private View _v;
        /// <summary>
        /// Podium found in the current view; InitBoard attaches UserClicked to it.
        /// </summary>
        private PodiumView _podium;
        /// <summary>
        /// One animation instance per podium step; both build paths reload all three before
        /// starting them.
        /// </summary>
        private Animation _scale1;
        private Animation _scale2;
        private Animation _scale3;
        #endregion
        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // Tracked in OnCreate, so the view is logged once per fragment instance rather than on
            // every view re-creation.
            AppLogger.Instance.TrackView(this);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
                // The base inflates the bound layout and registers this fragment as RootActivity's
                // current fragment; the result is stored in _v before InitBoard reads it.
                _v = base.OnCreateView(inflater, container, savedInstanceState);
                InitBoard(_v);
                return _v;
        }

        public override void OnResume()
        {
            base.OnResume();
        }

        /// <summary>
        /// Back always goes through the activity's first-level navigation and counts as handled,
        /// unless the fragment is detached.
        /// </summary>
        public override bool OnBackPressed()
        {
            if(Activity == null)
                return false;

            ((RootActivity)Activity).FirstLevelNavigationBackPressed();
            return true;
        }

        /// <summary>
        /// Called by OldFragmentBase.OnResume, so the title is reapplied each time the screen
        /// resumes, using the menu string with its first letter upper-cased.
        /// </summary>
        protected override void SetSupportActionBarTitle()
        {
            ((RootActivity)Activity).SetSupportActionBarTitle(MenuStrings.MenuEntryLeaderboard.ToFirstLetterUpperCase());
        }

        /// <summary>
        /// Replaces the base back arrow with the burger button; OldFragmentBase.OnCreateView calls
        /// it before inflating the layout.
        /// </summary>
        protected override void SetSupportActionLeftButton()
        {
            ((RootActivity)Activity).SetBurgerMenu();
        }

        /// <summary>
        /// The view argument may be null; every lookup and both Invalidate calls are guarded by it.
        /// </summary>
        public void InitBoard(View view)
        {
            // With gaming disabled, or no view model yet, nothing is built.
            // ViewModelPropertyChangedImpl fills the board once the data has loaded.
            if (ViewModel?.GamingEnabled != true)
                return;
            // A separate animation instance for each podium step, so each step runs its own
            // animation.
            _scale1 = AnimationUtils.LoadAnimation(Activity, Resource.Animation.slide_in_around);
                              _scale2 = AnimationUtils.LoadAnimation(Activity, Resource.Animation.slide_in_around);
            _scale3 = AnimationUtils.LoadAnimation(Activity, Resource.Animation.slide_in_around);
            // A layout without a podium stops the build here, before any list adapter is set.
            _podium = view?.FindViewById<PodiumView>(Resource.Id.podium);

            if (_podium == null)
                return;

            // Subscribed on each InitBoard call; the handler forwards the tapped user's id to the
            // view model.
            _podium.UserClicked += UserClicked;

            TextView tv = view?.FindViewById<TextView>(Resource.Id.Empty);
            MvxHeaderListView generalLeaderboard = view?.FindViewById<MvxHeaderListView>(Resource.Id.list);
            MvxHeaderListView personalLeaderboard = view?.FindViewById<MvxHeaderListView>(Resource.Id.personalList);

            // With no general leaderboard or no top users, the empty text replaces the podium and
            // both lists.
            if (ViewModel?.GeneralLeaderboard == null || ViewModel?.GeneralLeaderboard.TopUsers.Count == 0)
            {
                if (_podium != null) _podium.Visibility = ViewStates.Gone;

                if (tv != null)
                {
                    // Only this path colours the empty text, using the theme foreground colour.
                    tv.SetTextColor(ThemeService.Instance.ViewsForegroundColor.ToAndroidColor());
                    tv.Visibility = ViewStates.Visible;
                }
                if (generalLeaderboard != null) generalLeaderboard.Visibility = ViewStates.Gone;
                if (personalLeaderboard != null) personalLeaderboard.Visibility = ViewStates.Gone;
            }
            else
            {
                if (_podium != null)
                {
                    _podium.Visibility = ViewStates.Visible;
                    _podium.Step1.Visibility = ViewStates.Visible;
                    _podium.Step2.Visibility = ViewStates.Visible;
                    _podium.Step3.Visibility = ViewStates.Visible;

                    // Each step starts its own animation instance loaded above, so the three run
                    // independently.
                    _podium.Step1.StartAnimation(_scale1);
                    _podium.Step2.StartAnimation(_scale2);
                    _podium.Step3.StartAnimation(_scale3);
                }

               
            }
            // The adapter is kept so its PositionCount can be adjusted after the personal list is
            // set.
            TimeLineLeaderboardAdapter adapter = null;
            if (ViewModel?.NextLeaderboard?.Board != null)
            {
                // Glide.With(this) ties image loading in the rows to this fragment's lifecycle.
                adapter = new TimeLineLeaderboardAdapter(Activity, ViewModel?.NextLeaderboard?.Board, Glide.With(this));
                if (generalLeaderboard != null) generalLeaderboard.Adapter = adapter;
                // Asks the root to redraw now that the general list has a new adapter.
                view?.Invalidate();
            }

            if (view != null)
            {
                personalLeaderboard = view.FindViewById<MvxHeaderListView>(Resource.Id.personalList);
                // Returning here leaves the general list as set above and the personal list
                // without an adapter.
                if (ViewModel?.PersonnalLeaderboard?.Board == null)
                    return;

                // Built from the personal board only; this point is reached only when that board
                // is non-null.
                var personalAdapter = new TimeLineLeaderboardAdapter(Activity, ViewModel?.PersonnalLeaderboard?.Board, Glide.With(this));

                if (adapter != null)
                {
                    // PositionCount grows only for an even board size. For example, 4 entries adds
                    // one and 5 entries adds none.
                    if (ViewModel?.NextLeaderboard?.Board?.Count % 2 == 0) adapter.PositionCount++;
                }
                if (personalLeaderboard != null) personalLeaderboard.Adapter = personalAdapter;
                view.Invalidate();
            }
        }

        /// <summary>
        /// Receives the user id raised by the podium's UserClicked event.
        /// </summary>
        private void UserClicked(object sender, Guid userId)
        {
            ViewModel.ShowUserDetailCommand.Execute(userId);
        }

        /// <summary>
        /// Subscribed before the base call. OnDestroy removes the handler, so the view model does
        /// not keep this fragment reachable.
        /// </summary>
        public override void OnViewModelSet()
        {
            ViewModel.PropertyChanged += ViewModelPropertyChangedImpl;
            base.OnViewModelSet();
        }

        public override void OnDestroy()
        {
            // Removed before the base teardown, while ViewModel is still available to unsubscribe
            // from.
            ViewModel.PropertyChanged -= ViewModelPropertyChangedImpl;
            base.OnDestroy();
        }

        /// <summary>
        /// Rebuilds the board only when IsLeaderboardsLoaded turns true with gaming enabled. It
        /// works on the view kept from OnCreateView.
        /// </summary>
        private void ViewModelPropertyChangedImpl(object sender, System.ComponentModel.PropertyChangedEventArgs propertyChangedEventArgs)
        {
            // Every other property change is ignored, so the board is rebuilt only when this flag
            // changes.
            if (propertyChangedEventArgs.PropertyName != nameof(ViewModel.IsLeaderboardsLoaded))
                return;

            // A change to false leaves whatever board is currently shown in place.
            if (!ViewModel.IsLeaderboardsLoaded)
                return;

            if (!ViewModel.GamingEnabled)
                return;

            // Uses the root kept from OnCreateView rather than the fragment's View property.
            var view = _v;

            TimeLineLeaderboardAdapter adapter = null;
            // Fresh animation instances on each rebuild, replacing those loaded by InitBoard.
            _scale1 = AnimationUtils.LoadAnimation(Activity, Resource.Animation.slide_in_around);
            _scale2 = AnimationUtils.LoadAnimation(Activity, Resource.Animation.slide_in_around);
            _scale3 = AnimationUtils.LoadAnimation(Activity, Resource.Animation.slide_in_around);
            // Unlike InitBoard there are no null checks here. The layout is expected to contain
            // the podium, empty text and both lists.
            _podium = view.FindViewById<PodiumView>(Resource.Id.podium);
            TextView tv = view.FindViewById<TextView>(Resource.Id.Empty);
            MvxHeaderListView generalLeaderboard = view.FindViewById<MvxHeaderListView>(Resource.Id.list);
            MvxHeaderListView personalLeaderboard = view.FindViewById<MvxHeaderListView>(Resource.Id.personalList);

            // Same empty test as InitBoard; on this path the empty text keeps its layout colour.
            if (ViewModel.GeneralLeaderboard == null || ViewModel.GeneralLeaderboard.TopUsers.Count == 0)
            {
                _podium.Visibility = ViewStates.Gone;
                tv.Visibility = ViewStates.Visible;
                generalLeaderboard.Visibility = ViewStates.Gone;
                personalLeaderboard.Visibility = ViewStates.Gone;

            }
            else
            {
                _podium.Visibility = ViewStates.Visible;
                // Unlike InitBoard, this branch hides the empty text and shows both lists, undoing
                // an empty state left by an earlier load.
                tv.Visibility = ViewStates.Gone;
                generalLeaderboard.Visibility = ViewStates.Visible;
                personalLeaderboard.Visibility = ViewStates.Visible;

                _podium.Step1.Visibility = ViewStates.Visible;
                _podium.Step2.Visibility = ViewStates.Visible;
                _podium.Step3.Visibility = ViewStates.Visible;
                _podium.Step1.StartAnimation(_scale1);
                _podium.Step2.StartAnimation(_scale2);
                _podium.Step3.StartAnimation(_scale3);
            }
            // When NextLeaderboard or its Board is null, the general list keeps whatever adapter
            // it already had.
            if (ViewModel.NextLeaderboard?.Board != null)
            {
                 // A new adapter is made on each load; NotifyDataSetChanged then makes the list
                 // redraw its rows from it.
                 adapter = new TimeLineLeaderboardAdapter(Activity, ViewModel.NextLeaderboard.Board, Glide.With(this));
                 
                 generalLeaderboard.Adapter = adapter;
                 adapter.NotifyDataSetChanged();

            }

            if (ViewModel.PersonnalLeaderboard?.Board != null)
            {
                var personalAdapter = new TimeLineLeaderboardAdapter(Activity, 
                    ViewModel.PersonnalLeaderboard.Board, Glide.With(this));

                personalLeaderboard.Adapter = personalAdapter;
                // NotifyDataSetInvalidated tells the list its earlier data is no longer valid, so
                // it rebuilds from the new adapter.
                personalAdapter.NotifyDataSetInvalidated();
            }
            else
            {
                // An empty adapter replaces any personal rows from a previous load when the new
                // data has none.
                var personalAdapter = new TimeLineLeaderboardAdapter(Activity, 
                    new List<LeaderboardUserSdo>(), Glide.With(this));

                personalLeaderboard.Adapter = personalAdapter;
                personalAdapter.NotifyDataSetInvalidated();

            }
            if (adapter != null)
            {
                // Same even-count rule as in InitBoard; Board is known non-null here because the
                // adapter exists.
                if (ViewModel.NextLeaderboard.Board.Count % 2 == 0) adapter.PositionCount++;
            }
            TextView textView = new TextView(Activity) { Text = "..." };
            RelativeLayout.LayoutParams par = new RelativeLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);
            par.SetMargins(6, 6, 6, 6);
            textView.Gravity = GravityFlags.Center;
            textView.TextSize = 20;
            textView.SetTypeface( Typeface.DefaultBold,TypefaceStyle.Bold);
            textView.LayoutParameters = par;


        }
    }
}
