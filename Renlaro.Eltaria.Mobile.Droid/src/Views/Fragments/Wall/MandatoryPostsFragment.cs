/*
 * Shows the must-read post list in the root view's content frame, using the home layout.
 * OnViewCreated applies theme colours to the background and the go-to-top icon. It then gives the
 * list a HomeFragmentAdapter, built from binding sets keyed by item layout id. In that map the
 * post-row set gives each row's nested pinned-block list its own adapter, and WallsStaticBindings
 * adds the remaining sets. OnStart and OnStop attach and detach the go-to-top button handler,
 * which scrolls to the first item, and OnDestroyView releases the recycler view.
 */
using System;
using System.Collections.Generic;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Widget;
using Renlaro.Eltaria.Mobile.Droid.Bindings;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Helpers.Adapters.HomeFragmentAdapter;
using Renlaro.Eltaria.Mobile.Droid.Helpers.Adapters.StaticBindableAdapter;
using Renlaro.Eltaria.Mobile.Droid.Views.Activities;
using Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Base;
using MvvmCross.Binding.BindingContext;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.Services.Theme;
using Eltaria.Mobile.Core.ViewModels.Mandatory;
using Eltaria.Mobile.Core.ViewModels.Root;
using Eltaria.Mobile.EmbeddedResources;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Wall
{
    /// <summary>
    /// Hosted in RootViewModel's content_frame and added to the back stack. The remaining arguments
    /// are the transition animations.
    /// </summary>
    [MvxFragmentPresentation(typeof(RootViewModel), Resource.Id.content_frame, true, 2130772005, Resource.Animation.abc_fade_out, Resource.Animation.abc_fade_in, 2130772013)]
    [Android.Runtime.Register("renlaro.eltaria.mobile.droid.views.fragments.post.SearchFragment")]

    public class MandatoryPostsFragment : FragmentBase<MandatoryPostsViewModel>
    {
        /// <summary>
        /// Root view returned by OnCreateView. OnViewCreated, OnStart and OnStop look up child
        /// views through it, so it must be set before they run.
        /// </summary>
        private View _view;
        private MvxRecyclerView _recyclerView;

        /// <summary>
        /// Layout id the base class inflates for this fragment.
        /// </summary>
        protected override int FragmentId
        {
            get
            {
                return Resource.Layout.fragment_home;
            }
        }

        /// <summary>
        /// Menu entry the base class marks as selected while this fragment is shown.
        /// </summary>
        protected override int SelectedMenuEntryId
        {
            get
            {
                return "MenuEntryHome".GetMenuEntryViewId();
            }
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            AppLogger.Instance.TrackView(this);
            // Runs before the view exists, so it depends only on the activity's options menu.
            ConfigureOptionsMenu();
        }

        public override void OnDestroyView()
        {
            base.OnDestroyView();
            // Clears the adapter before disposing the list, and nulls the field so the released
            // view is not touched again.
            _recyclerView.SetAdapter(null);
            _recyclerView.Dispose();
            _recyclerView = null;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // Keeps the inflated root for the later lookups.
            _view = base.OnCreateView(inflater, container, savedInstanceState);
            return _view;
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            // If the base class produced no view, no theming or adapter setup is done.
            if (view == null)
            {
                return;
            }
            View.FindViewById<RelativeLayout>(Resource.Id.layoutHome).SetBackgroundColor(ThemeService.Instance.WallBackgroundColor.ToAndroidColor());

            //init for go to top button
            View.FindViewById<ImageView>(Resource.Id.goToUpIcon).SetColorFilter(ThemeService.Instance.GoUpIconColor.ToAndroidColor(), PorterDuff.Mode.SrcIn);
            // Looked up through _view, which is the same root the framework passes in as view.
            _recyclerView = _view.FindViewById<MvxRecyclerView>(Resource.Id.rvMustRead);
            // The adapter gets the fragment's binding context and the map from item layout id to
            // static binding set.
            _recyclerView.Adapter = new HomeFragmentAdapter((BindingContext as IMvxAndroidBindingContext), GetStaticBindingSet());
        }

        protected override void SetSupportActionBarTitle()
        {
            ((RootActivity)Activity).SetSupportActionBarTitle(global::Eltaria.Mobile.EmbeddedResources.Wall.TxtMustReadTitle);
        }

        /// <summary>
        /// Builds a fresh map on each call. The pinned-block entry is added first, then
        /// WallsStaticBindings adds its own entries to the same map.
        /// </summary>
        IDictionary<int, StaticBindingSet> GetStaticBindingSet()
        {
            var staticBindingSetDictionary = new Dictionary<int, StaticBindingSet>();
            AddPinnedMoblockBindingSet(staticBindingSetDictionary);
            WallsStaticBindings.GetStaticBindingSet(staticBindingSetDictionary, BindingContext as IMvxAndroidBindingContext);
            return staticBindingSetDictionary;
        }

        /// <summary>
        /// Adds the binding set for item_home_post rows. Whenever such a row is bound, the action
        /// finds its nested rvPinnedMoblocks list and assigns it a new
        /// StaticBindableRecyclerAdapter with a single item layout. That layout tints its unread
        /// indicator image and background with the primary background colour and its like icon with
        /// the not-liked colour.
        /// </summary>
        private void AddPinnedMoblockBindingSet(Dictionary<int, StaticBindingSet> staticBindingSetDictionary)
        {
            var homePostWholeItemBindingSet = new StaticBindingSet();
            homePostWholeItemBindingSet.Bind<MvxRecyclerView>(Resource.Id.rvPinnedMoblocks).Do(recyclerView =>
            {
                var pinnedMoblockBindingSet = new Dictionary<int, StaticBindingSet>();
                var pinnedMoblockItemBindingSet = new StaticBindingSet();
                pinnedMoblockItemBindingSet.Bind<ImageView>(Resource.Id.unread_indicator_image).Do(imageView =>
                {
                    // SrcIn keeps the icon's shape and replaces its colour with the theme colour.
                    imageView.SetColorFilter(ThemeService.Instance.PrimaryBackgroundColor.ToAndroidColor(), PorterDuff.Mode.SrcIn);
                });
                pinnedMoblockItemBindingSet.Bind<ImageView>(Resource.Id.unread_indicator_background).Do(imageView =>
                {
                    imageView.SetColorFilter(ThemeService.Instance.PrimaryBackgroundColor.ToAndroidColor(), PorterDuff.Mode.SrcIn);
                });
                pinnedMoblockItemBindingSet.Bind<ImageView>(Resource.Id.moblock_icon_like).Do(imageView =>
                {
                    imageView.SetColorFilter(ThemeService.Instance.ActionLikeNotLikedColor.ToAndroidColor(), PorterDuff.Mode.SrcIn);
                });
                pinnedMoblockBindingSet.Add(Resource.Layout.homepost_ExtendedMoblock, pinnedMoblockItemBindingSet);
                recyclerView.Adapter = new StaticBindableRecyclerAdapter(BindingContext as IMvxAndroidBindingContext, pinnedMoblockBindingSet);
            });
            staticBindingSetDictionary.Add(Resource.Layout.item_home_post, homePostWholeItemBindingSet);
        }

        /// <summary>
        /// Casts the activity to RootActivity and reads the search action view from its options
        /// menu. Any failure, such as a missing menu or item, is logged through AppLogger and not
        /// thrown.
        /// </summary>
        private void ConfigureOptionsMenu()
        {
            try
            {
                var searchView = (AndroidX.AppCompat.Widget.SearchView) ((RootActivity)Activity).OptionsMenu.FindItem(Resource.Id.action_search).ActionView;
            }
            catch (Exception e)
            {
                AppLogger.Instance.TrackException(e);
            }
        }

        public override void OnStart()
        {
            base.OnStart();
            // Subscribed on start and removed again in OnStop, so the handler is attached once per
            // visible period.
            _view.FindViewById<FrameLayout>(Resource.Id.btnHomeGoUpTop).Click += BackToTopButtonClicked;
        }

        private void BackToTopButtonClicked(object sender, EventArgs e)
        {
            // Jumps straight to the first item, with no scroll animation.
            _recyclerView.GetLayoutManager().ScrollToPosition(0);
        }

        public override void OnStop()
        {
            base.OnStop();
            // Refreshes the field from the current root view, so it points at the list of the view
            // that is currently shown.
            _recyclerView = _view.FindViewById<MvxRecyclerView>(Resource.Id.rvMustRead);
            _view.FindViewById<FrameLayout>(Resource.Id.btnHomeGoUpTop).Click -= BackToTopButtonClicked;
        }
    }
}
