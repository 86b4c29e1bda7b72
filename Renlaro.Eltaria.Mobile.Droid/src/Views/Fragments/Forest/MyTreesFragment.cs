/*
 * Shows the user's trees or the planters in one recycler inside a NestedScrollView, pages more
 * items when scrolled to the bottom, and themes the header. OnViewCreated calls InitLayout, which
 * sets the adapter, captures the LinearLayoutManager, registers the fragment as the scroll
 * listener and hooks the floating button. OnDestroyView undoes those registrations in reverse and
 * nulls the layout manager; OnScrollChange relies on that field being set. The floating button
 * switches the displayed data through the view model. IsMyTreesDatas decides whether paging loads
 * trees or planters.
 */
using System;
using System.Collections.Generic;

using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Util;
using Android.Views;
using Android.Widget;

using AndroidX.ConstraintLayout.Widget;
using AndroidX.Core.Widget;
using AndroidX.RecyclerView.Widget;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Renlaro.Eltaria.Mobile.Droid.Helpers.Adapters.StaticBindableAdapter;
using Renlaro.Eltaria.Mobile.Droid.Views.Activities;
using Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Base;
using Google.Android.Material.AppBar;
using Google.Android.Material.FloatingActionButton;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.Messenging;
using Eltaria.Mobile.Core.Messenging.Menus;
using Eltaria.Mobile.Core.Services;
using Eltaria.Mobile.Core.Services.Theme;
using Eltaria.Mobile.Core.ViewModels.Forest;
using Eltaria.Mobile.Core.ViewModels.Root;
using Eltaria.Mobile.EmbeddedResources;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Forest
{
    /// <summary>
    /// Presented inside the root view model's content layout, added to the back stack, with the
    /// pop-back-stack flag set to PopAll.
    /// </summary>
    [MvxFragmentPresentation(typeof(RootViewModel), Resource.Id.RootContentLayout, true, Resource.Animation.mvx_fragment_close_enter, Resource.Animation.mvx_fragment_close_exit, Resource.Animation.mvx_fragment_open_enter, Resource.Animation.mvx_fragment_open_exit, popBackStackImmediateFlag: MvxPopBackStack.PopAll)]
    public class MyTreesFragment : FragmentBase<MyTreesViewModel>, NestedScrollView.IOnScrollChangeListener
    {
        protected override int FragmentId => Resource.Layout.fragment_my_trees;

        protected override int SelectedMenuEntryId
            => Resource.Id.sideMenuItemMyTreesButton;

        protected override bool ShouldLockDrawerMenu => true;

        /// <summary>
        /// Taken from the recycler in InitLayout and cleared in OnDestroyView; while it is null,
        /// OnScrollChange does nothing, which disables paging.
        /// </summary>
        private LinearLayoutManager _layoutManager;

        protected override void SetSupportActionBarTitle()
        {
            ((RootActivity) Activity).SupportActionBar.Title = MenuStrings.MenuEntryMyTrees;
        }

        protected override void SetSupportActionLeftButton()
        {
            ((RootActivity) Activity).SetBackArrow();
        }

        /// <summary>
        /// Returns false when the fragment has no activity. Otherwise it hands back handling to the
        /// root activity, republishes the side menu toggle with true, and reports the press as
        /// handled.
        /// </summary>
        public override bool OnBackPressed()
        {
            if (Activity == null)
            {
                return false;
            }
            
            ((RootActivity) Activity).FirstLevelNavigationBackPressed();
            EltariaMvxMessenger.Instance.Publish(new ToggleSideNavigationMenu(this, true));
            
            return true;
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            if (view == null)
            {
                return;
            }
            
            AppLogger.Instance.TrackView(this);
            
            // InitLayout looks everything up through View, so it must run only after the null
            // check above.
            InitLayout();
        }

        /// <summary>
        /// Switches the list to the other data set, then scrolls the outer NestedScrollView to the
        /// top. The bottom-of-scroll paging check then starts again from the beginning of the new
        /// list.
        /// </summary>
        private void FabOnClick(object sender, EventArgs eventArgs)
        {
            if (ViewModel == null || View == null)
            {
                return;
            }
            ViewModel.ChangeDisplayedDatasCommand.Execute();
            View.FindViewById<NestedScrollView>(Resource.Id.mainScreenScrollview).ScrollTo(0,0);
        }
        
        public override void OnDestroyView()
        {
            // Unregisters exactly what InitLayout registered: the scroll listener and the click
            // handler. The -= matches the += there, so the destroyed view keeps no reference to
            // this fragment.
            if (View != null)
            {
                NestedScrollView mainScreenScrollview = View.FindViewById<NestedScrollView>(Resource.Id.mainScreenScrollview);
                // Nulling the field first makes any scroll callback that arrives during teardown
                // exit at the guard in OnScrollChange.
                _layoutManager = null;
                mainScreenScrollview.SetOnScrollChangeListener(null);
                View.FindViewById<FloatingActionButton>(Resource.Id.changeListButton).Click -= FabOnClick;
            }
            
            base.OnDestroyView();
        }
        
        /// <summary>
        /// Paging trigger with two checks: the outer scroll view must be at its bottom while moving
        /// down, and the recycler must report that its last item is visible.
        /// </summary>
        public void OnScrollChange(NestedScrollView v, int scrollX, int scrollY, int oldScrollX, int oldScrollY)
        {
            if (ViewModel == null || _layoutManager == null)
            {
                return;
            }
            
            // The last child's height minus the scroll view's height is the maximum scrollY. For
            // example, a 2000 px child in an 800 px view reaches bottom at scrollY 1200. Requiring
            // scrollY > oldScrollY ignores upward scrolls and repeated events at the same
            // position.
            if (v.GetChildAt(v.ChildCount - 1) != null && scrollY >= v.GetChildAt(v.ChildCount - 1).MeasuredHeight - v.MeasuredHeight && scrollY > oldScrollY)
            {
                int visibleItemCount = _layoutManager.ChildCount;
                int totalItemCount = _layoutManager.ItemCount;
                int firstVisibleItemPosition = _layoutManager.FindFirstVisibleItemPosition();

                // Example: 5 laid-out children starting at position 15 gives 20, which meets a
                // total of 20 items. The next page is then requested.
                if ((visibleItemCount + firstVisibleItemPosition) >= totalItemCount)
                {
                    // The same scroll position pages whichever list is currently displayed.
                    if (ViewModel.IsMyTreesDatas)
                    {
                        ViewModel.LoadNextTreesCommand.Execute();
                    }
                    else
                    {
                        ViewModel.LoadNextPlantersCommand.Execute();
                    }
                }
            }
        }
        
        private void InitLayout()
        {
            View.FindViewById<AppBarLayout>(Resource.Id.toolbarAppBar)
                .SetBackgroundColor(ThemeService.Instance.ForestThreesColor.ToAndroidColor());
            
            NestedScrollView mainScreenScrollview = View.FindViewById<NestedScrollView>(Resource.Id.mainScreenScrollview);
            MvxRecyclerView plantersRecyclerView = View.FindViewById<MvxRecyclerView>(Resource.Id.plantersRecyclerView);
            // The adapter receives binding sets for both row layouts, so rows are styled whichever
            // list the view model currently exposes.
            plantersRecyclerView.Adapter = new StaticBindableRecyclerAdapter(BindingContext as IMvxAndroidBindingContext, GetStaticBindingSet());
            // The `as` cast yields null for any other layout manager type, and the guard in
            // OnScrollChange then turns paging off.
            _layoutManager = plantersRecyclerView.GetLayoutManager() as LinearLayoutManager;
            
            // Paired with SetOnScrollChangeListener(null) in OnDestroyView.
            mainScreenScrollview.SetOnScrollChangeListener(this);

            // Each view creation adds the handler once, and OnDestroyView removes it, so clicks
            // never fire twice.
            View.FindViewById<FloatingActionButton>(Resource.Id.changeListButton).Click += FabOnClick;
            
            //Header
            ThemeHelper.FormatViewText(View.FindViewById<TextView>(Resource.Id.headerValueCo2Incorporated), TypefaceStyle.Normal);
            ThemeHelper.FormatViewText(View.FindViewById<TextView>(Resource.Id.headerValueNbTreesPlanted), TypefaceStyle.Normal);
            ThemeHelper.FormatViewText(View.FindViewById<TextView>(Resource.Id.headerValueInProgress), TypefaceStyle.Italic);

            // The title, description and link all share the forest header foreground color, on top
            // of the base text formatting.
            TextView headerTitle = View.FindViewById<TextView>(Resource.Id.headerTitle);
            ThemeHelper.FormatViewTitle(headerTitle);
            headerTitle.SetTextColor(ThemeService.Instance.ForestHeaderForegroundColor.ToAndroidColor());

            TextView headerDescription = View.FindViewById<TextView>(Resource.Id.headerDescription);
            ThemeHelper.FormatViewText(headerDescription);
            headerDescription.SetTextColor(ThemeService.Instance.ForestHeaderForegroundColor.ToAndroidColor());
            
            TextView headerDescriptionLink = View.FindViewById<TextView>(Resource.Id.headerDescriptionLink);
            ThemeHelper.FormatViewText(headerDescriptionLink);
            headerDescriptionLink.SetTextColor(ThemeService.Instance.ForestHeaderForegroundColor.ToAndroidColor());
        }

        /// <summary>
        /// Builds the map with one entry per row layout. Dictionary.Add would throw
        /// ArgumentException if the two layout ids were equal.
        /// </summary>
        private IDictionary<int, StaticBindingSet> GetStaticBindingSet()
        {
            var staticBindingSetDictionary = new Dictionary<int, StaticBindingSet>();
                
            AddPlantersStaticBindingSet(staticBindingSetDictionary);
            AddMyTreesStaticBindingSet(staticBindingSetDictionary);
            
            return staticBindingSetDictionary;
        }
        
        /// <summary>
        /// Planter rows get a bold name, 13-size species and birth values, tinted icons and a
        /// themed separator line.
        /// </summary>
        private void AddPlantersStaticBindingSet(Dictionary<int, StaticBindingSet> staticBindingSetDictionary)
        {
            StaticBindingSet staticBindingSet = new StaticBindingSet();
            
            staticBindingSet.Bind<TextView>(Resource.Id.cardName)
                .Do(textView => ThemeHelper.FormatViewText(textView, TypefaceStyle.Bold));
            staticBindingSet.Bind<TextView>(Resource.Id.speciesValueTextview)
                .Do(textView => ThemeHelper.FormatViewText(textView, TypefaceStyle.Normal, 13));
            staticBindingSet.Bind<TextView>(Resource.Id.birthValueTextView)
                .Do(textView => ThemeHelper.FormatViewText(textView, TypefaceStyle.Normal, 13));
            staticBindingSet.Bind<ImageView>(Resource.Id.profilImageView)
                .Do(v => v.SetColorFilter(ThemeService.Instance.ForestThreesColor.ToAndroidColor()));
            // In planter rows speciesImageView is tinted with the CO2 color, while tree rows tint
            // the same id with the trees color. The separate sets keyed by layout keep the two
            // apart.
            staticBindingSet.Bind<ImageView>(Resource.Id.speciesImageView)
                .Do(v => v.SetColorFilter(ThemeService.Instance.ForestCo2Color.ToAndroidColor()));
            staticBindingSet.Bind<View>(Resource.Id.separationView)
                .Do(v => v.SetBackgroundColor(ThemeService.Instance.ListSeparatorColor.ToAndroidColor()));

            staticBindingSetDictionary.Add(Resource.Layout.my_tree_planter_layout, staticBindingSet);
        }

        /// <summary>
        /// Tree rows get a bold Latin name in the species color, 13-size CO2, location and planted
        /// values, and a date-time format for the event date.
        /// </summary>
        private void AddMyTreesStaticBindingSet(Dictionary<int, StaticBindingSet> staticBindingSetDictionary)
        {
            StaticBindingSet staticBindingSet = new StaticBindingSet();
            
            staticBindingSet.Bind<TextView>(Resource.Id.latinNameTextView)
                .Do(textView =>
                {
                    ThemeHelper.FormatViewText(textView, TypefaceStyle.Bold);
                    textView.SetTextColor(ThemeService.Instance.ForestSpeciesColor.ToAndroidColor());
                });
            // The protected-area CO2 text and its icon below share ForestCo2Color, so the value
            // and icon match.
            staticBindingSet.Bind<TextView>(Resource.Id.protectedAreaCo2Textview)
                .Do(textView =>
                {
                    ThemeHelper.FormatViewText(textView, TypefaceStyle.Normal, 13);
                    textView.SetTextColor(ThemeService.Instance.ForestCo2Color.ToAndroidColor());
                });
            staticBindingSet.Bind<TextView>(Resource.Id.plantedCo2Textview)
                .Do(textView => ThemeHelper.FormatViewText(textView, TypefaceStyle.Normal, 13));
            staticBindingSet.Bind<TextView>(Resource.Id.locationTextView)
                .Do(textView => ThemeHelper.FormatViewText(textView, TypefaceStyle.Normal, 13));
            staticBindingSet.Bind<TextView>(Resource.Id.eventDateTextView)
                .Do(textView => ThemeHelper.FormatViewTextDateTime(textView));
            staticBindingSet.Bind<ImageView>(Resource.Id.speciesImageView)
                .Do(v => v.SetColorFilter(ThemeService.Instance.ForestThreesColor.ToAndroidColor()));
            staticBindingSet.Bind<ImageView>(Resource.Id.protectedAreaImageView)
                .Do(v => v.SetColorFilter(ThemeService.Instance.ForestCo2Color.ToAndroidColor()));
            staticBindingSet.Bind<View>(Resource.Id.separationView)
                .Do(v => v.SetBackgroundColor(ThemeService.Instance.ListSeparatorColor.ToAndroidColor()));

            // Registered under the tree row layout, separate from the planter row entry added
            // first.
            staticBindingSetDictionary.Add(Resource.Layout.row_my_tree_my_trees, staticBindingSet);
        }
    }
}
