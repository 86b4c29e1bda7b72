/*
 * Shows search or category results as a paged post list, with swipe-to-refresh from the base
 * class. The action bar title comes from the navigation's category name, else its search term,
 * when the view is created. CurrentSearchTerm sets it on start and whenever the view model reports
 * a change. When a search term exists, the action bar menu is rebuilt with a search button and an
 * optional facets button. Paging runs through a scroll listener that executes LoadNextPostsCommand
 * and also receives the go-to-top icon. The view model subscription runs from OnViewModelSet to
 * OnDestroy, so it outlives each view.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Widget;
using Renlaro.Eltaria.Mobile.Droid.Bindings;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Renlaro.Eltaria.Mobile.Droid.Helpers.Adapters.HomeFragmentAdapter;
using Renlaro.Eltaria.Mobile.Droid.Helpers.Adapters.StaticBindableAdapter;
using Renlaro.Eltaria.Mobile.Droid.Listeners;
using Renlaro.Eltaria.Mobile.Droid.Views.Activities;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using AndroidX.RecyclerView.Widget;
using MvvmCross.Binding.BindingContext;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.Services.Theme;
using Eltaria.Mobile.Core.ViewModels;
using Eltaria.Mobile.Core.ViewModels.Root;
using Eltaria.Mobile.Core.ViewModels.Search;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Wall
{
    /// <summary>
    /// Hosted in RootViewModel's content_frame and added to the back stack. The remaining arguments
    /// are the transition animations.
    /// </summary>
    [MvxFragmentPresentation(typeof(RootViewModel), Resource.Id.content_frame, true, 2130772005, Resource.Animation.abc_fade_out, Resource.Animation.abc_fade_in, 2130772013)]
    [Android.Runtime.Register("renlaro.eltaria.mobile.droid.views.fragments.search.SearchFragment")]

    public class SearchFragment : OldFragmentBase<SearchViewModel>
    {

        /// <summary>
        /// Created in OnViewCreated, then removed from the list and disposed in OnDestroyView.
        /// </summary>
        private HomeLoadMoreOnScrollListener _scrollListener;
        private View _view;
        private MvxRecyclerView _recyclerView;
        protected override int FragmentId
        {
            get
            {
                return Resource.Layout.fragment_search;
            }
        }

        protected override int SelectedMenuEntryId
        {
            get
            {
                return "MenuEntryHome".GetMenuEntryViewId();
            }
        }

        /// <summary>
        /// Id of the swipe-refresh container the base class wires up inside fragment_search.
        /// </summary>
        protected override int SwipeRefreshId
        {
            get
            {
                return Resource.Id.swipeContainerSearch;
            }
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            AppLogger.Instance.TrackView(this);
            ConfigureOptionsMenu();
        }

        public override void OnViewModelSet()
        {
            // Subscribes before the base setup runs, so changes raised during that setup already
            // reach the handler.
            ViewModel.PropertyChanged += ViewModelPropertyChangedImpl;
            base.OnViewModelSet();
        }

        public override void OnDestroy()
        {
            // Matches the subscription in OnViewModelSet. The handler stays attached across view
            // destruction and recreation.
            ViewModel.PropertyChanged -= ViewModelPropertyChangedImpl;
            base.OnDestroy();
        }

        public override void OnDestroyView()
        {
            base.OnDestroyView();
            // The listener is detached before it is disposed, so the list never calls a disposed
            // listener.
            _recyclerView?.RemoveOnScrollListener(_scrollListener);
            _scrollListener.Dispose();
            _scrollListener = null;
            _recyclerView.SetAdapter(null);
            _recyclerView.Dispose();
            _recyclerView = null;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            _view = base.OnCreateView(inflater, container, savedInstanceState);
            return _view;
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            if (view == null)
            {
                return;
            }

            // A category name wins over a search term. For example, with a category name set and a
            // search term "x", the title shows the category. If both are blank, the title is left
            // unchanged.
            if (ViewModel != null && ViewModel.Nav != null)
            {
                if (ViewModel.Nav.CategoryName.IsNotNullOrWhiteSpace())
                {
                    ((RootActivity)Activity).SetSupportActionBarTitle(ViewModel.Nav.CategoryName);
                }
                else if (ViewModel.Nav.SearchTerm.IsNotNullOrWhiteSpace())
                {
                    ((RootActivity)Activity).SetSupportActionBarTitle(ViewModel.Nav.SearchTerm);
                }
            }
            View.FindViewById<RelativeLayout>(Resource.Id.layoutSearch).SetBackgroundColor(ThemeService.Instance.WallBackgroundColor.ToAndroidColor());

            //init for go to top button
            ImageView goToUpIcon = View.FindViewById<ImageView>(Resource.Id.goToUpIcon);
            goToUpIcon.SetColorFilter(ThemeService.Instance.GoUpIconColor.ToAndroidColor(), PorterDuff.Mode.SrcIn); 
            // Each time the listener fires, it executes LoadNextPostsCommand to append the next
            // page. It also receives the go-to-top icon.
            _scrollListener = new HomeLoadMoreOnScrollListener(() =>
            {
                ViewModel.LoadNextPostsCommand.Execute();
            }, goToUpIcon);
            _recyclerView = _view.FindViewById<MvxRecyclerView>(Resource.Id.rvPostSearch);
            _recyclerView?.AddOnScrollListener(_scrollListener);
            // The adapter is assigned after the scroll listener, so paging is active as soon as
            // items appear.
            _recyclerView.Adapter = new HomeFragmentAdapter((BindingContext as IMvxAndroidBindingContext), GetStaticBindingSet());
        }

        /// <summary>
        /// Left empty. The title is set from the view model in OnViewCreated, OnStart and
        /// ViewModelPropertyChangedImpl instead.
        /// </summary>
        protected override void SetSupportActionBarTitle()
        {
        }

        /// <summary>
        /// Builds a fresh map from item layout id to binding set: the pinned-block set first, then
        /// the entries from WallsStaticBindings.
        /// </summary>
        IDictionary<int, StaticBindingSet> GetStaticBindingSet()
        {
            var staticBindingSetDictionary = new Dictionary<int, StaticBindingSet>();
            AddPinnedMoblockBindingSet(staticBindingSetDictionary);
            WallsStaticBindings.GetStaticBindingSet(staticBindingSetDictionary, BindingContext as IMvxAndroidBindingContext);
            return staticBindingSetDictionary;
        }

        /// <summary>
        /// For each bound item_home_post row, assigns a new adapter to the nested pinned-block
        /// list. Its item layout tints two unread indicators with the primary background colour and
        /// the like icon with the not-liked colour.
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
        /// Looks up the search action view on RootActivity's options menu. A failed cast or a
        /// missing menu or item is logged, not thrown.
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
            // Subscribed here and removed in OnStop, so each visible period adds exactly one
            // handler.
            _view.FindViewById<FrameLayout>(Resource.Id.btnHomeGoUpTop).Click += BackToTopButtonClicked;
            var builder = new EltariaActionBarBuilder();
            // Only a search term updates the title and menu here. With a blank term, such as when
            // browsing a category, both are left as they are.
            if (ViewModel.CurrentSearchTerm.IsNotNullOrWhiteSpace())
            {
                ((RootActivity)Activity).SetSupportActionBarTitle(ViewModel.CurrentSearchTerm);
                builder.ShowSearchButton(true).ShowFacetsButton(ViewModel.ShowFacetsButton);
                ((RootActivity)Activity).FormatEltariaMenu(builder.Build());
            }
        }
        

        private void BackToTopButtonClicked(object sender, EventArgs e)
        {
            // Jumps straight to the first result, with no scroll animation.
            _recyclerView.GetLayoutManager().ScrollToPosition(0);
        }

        public override void OnStop()
        {
            base.OnStop();
            // Refreshes the field from the current root view.
            _recyclerView = _view.FindViewById<MvxRecyclerView>(Resource.Id.rvPostSearch);
            _view.FindViewById<FrameLayout>(Resource.Id.btnHomeGoUpTop).Click -= BackToTopButtonClicked;
        }
        
        /// <summary>
        /// Reacts to three view model properties: the navigation sets the category title, a change
        /// to ShowFacetsButton rebuilds the menu, and the search term sets the title. Any other
        /// property is ignored.
        /// </summary>
        private void ViewModelPropertyChangedImpl(object sender, PropertyChangedEventArgs propertyChangedEventArgs)
        {
            var builder = new EltariaActionBarBuilder();

            switch (propertyChangedEventArgs.PropertyName)
            {
                case nameof(SearchViewModel.Nav):
                    // Comparing with true treats a null Nav the same as a blank category name.
                    if (ViewModel.Nav?.CategoryName.IsNotNullOrWhiteSpace() == true)
                    {
                        ((RootActivity)Activity).SetSupportActionBarTitle(ViewModel.Nav?.CategoryName);
                    }

                    break;
                case nameof(SearchViewModel.ShowFacetsButton):
                    // Rebuilt only when a search term exists. For example, if ShowFacetsButton
                    // becomes false, the search button stays and the facets button is hidden.
                    if (ViewModel.CurrentSearchTerm.IsNotNullOrWhiteSpace())
                    {
                        builder.ShowSearchButton(true);
                        builder.ShowFacetsButton(ViewModel.ShowFacetsButton);
                        ((RootActivity)Activity).FormatEltariaMenu(builder.Build());
                    }

                    break;
                case nameof(SearchViewModel.CurrentSearchTerm):
                    if (ViewModel.CurrentSearchTerm.IsNotNullOrWhiteSpace())
                    {
                        ((RootActivity)Activity).SetSupportActionBarTitle(ViewModel.CurrentSearchTerm);
                    }

                    break;
            }
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            // The facet item opens or closes the facets menu through the view model.
            if (item.ItemId == Resource.Id.action_facet)
            {
                ViewModel.ToggleFacetsMenu();
                return true;
            }
            // Every item is reported as handled, so none is passed on for further handling.
            return true;
        }
    }

}
