/*
 * Drives the search screen. It shows a result list, a row of facet filters, a row of external
 * facet filters and the action bar search field. Query text from the root activity's
 * SearchQueryChanged event is debounced and passed to the view model. Scrolling the result list
 * asks for the next page, and tapping a facet marks it selected before loading it. View-model
 * property changes update the action bar title and rebuild the menu. Result cells are styled
 * through static binding sets keyed by layout id, built once when the result adapter is created.
 */
using Android.Views;
using Android.Views.InputMethods;
using Android.OS;
using Android.Graphics.Drawables;
using Java.Lang;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Renlaro.Eltaria.Mobile.Droid.Helpers.RecyclerViewHelper;
using Renlaro.Eltaria.Mobile.Droid.Bindings;
using Renlaro.Eltaria.Mobile.Droid.Listeners;
using Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Base;
using Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Home.Adapters;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Views.Activities;
using MvvmCross.DroidX.RecyclerView;
using Renlaro.Eltaria.Mobile.Droid.Helpers.Adapters.StaticBindableAdapter;
using Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Adapters;
using AndroidX.RecyclerView.Widget;
using Android.Text;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Common.Extensions;
using System.Threading.Tasks;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using MvvmCross.DroidX;
using MvvmCross.Commands;
using Android.Graphics;
using Android.Widget;
using Eltaria.Mobile.Core.ViewModels.Root;
using Eltaria.Mobile.Core.ViewModels.Search;
using Eltaria.Mobile.Core.ViewModels.SubViewModels.Search;
using System.Collections.Generic;
using System;
using MvvmCross.ViewModels;
using System.ComponentModel;
using AndroidX.CardView.Widget;
using Android.Content;
using Eltaria.Mobile.Core.ViewModels.Home.MoblockViewModels;
using Eltaria.Mobile.Theme;
using Android.Runtime;
using Java.Interop;
using AndroidX.SwipeRefreshLayout.Widget;
using AndroidX.AppCompat.Widget;
using AndroidX.AppCompat.View;
using AndroidX.Core.View;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Search
{
    /// <summary>
    /// Shown inside RootViewModel's content frame, sliding in from the right and out to the right;
    /// the Register attribute fixes the Java class name.
    /// </summary>
    [MvxFragmentPresentation(typeof(RootViewModel), Resource.Id.content_frame, true, EnterAnimation = Resource.Animation.enter_from_right, ExitAnimation = Resource.Animation.exit_to_right)]
    [Register("renlaro.eltaria.mobile.droid.views.fragments.search.SearchFragment")]
    public class SearchFragment : FragmentBase<SearchViewModel>
    {
        /// <summary>
        /// Created in OnViewCreated and removed and disposed in OnDestroyView, so it lives exactly
        /// as long as the fragment's view.
        /// </summary>
        private HomeLoadMoreOnScrollListener _scrollListener;
        private MvxRecyclerView _recyclerView;
        /// <summary>
        /// One runnable instance is kept so that RemoveCallbacks, which matches by instance, can
        /// cancel a load that was posted by an earlier keystroke.
        /// </summary>
        private IRunnable _typingTimerRunnable;
        /// <summary>
        /// Latest query text. The runnable reads it when it runs, not when it was posted, so a
        /// delayed load always uses the newest text.
        /// </summary>
        private string _query;

        protected override int FragmentId => Resource.Layout.fragment_search;

        /// <summary>
        /// Resolved from the home menu entry key each time it is read, so the home entry stays
        /// highlighted while searching.
        /// </summary>
        protected override int SelectedMenuEntryId => "MenuEntryHome".GetMenuEntryViewId();



        /// <summary>
        /// A new command wrapping LoadExternalSearchFacet is built on every read; it is read once,
        /// when the facet adapter's ItemClick is assigned.
        /// </summary>
        private IMvxAsyncCommand<ExternalFacetViewModel> LoadExternalSearchFacetCommand => new MvxAsyncCommand<ExternalFacetViewModel>(LoadExternalSearchFacet);

        public override void OnResume()
        {
            base.OnResume();

            // The reauth flag is cleared before the refresh starts, so one flag set triggers one
            // refresh even if OnResume runs again soon after.
            if (ViewModel != null && ViewModel.ExternalFacetsReauthCallback)
            {
                ViewModel.ExternalFacetsReauthCallback = false;

                // The refresh runs on the thread pool and is not awaited, so OnResume returns at
                // once; any exception stays inside the discarded task.
                _ = Task.Run(async () =>
                {
                    await ViewModel.RefreshCommand.ExecuteAsync();
                });
            }
        }
        public override void OnViewModelSet()
        {
            // Subscribed before the base call so that property changes raised during base setup
            // already reach the handler; OnDestroy removes the same handler.
            ViewModel.PropertyChanged += ViewModelPropertyChangedImpl;

            base.OnViewModelSet();
        }

        public override void OnDestroy()
        {
            ViewModel.PropertyChanged -= ViewModelPropertyChangedImpl;
            base.OnDestroy();
        }

        public override void OnDestroyView()
        {
            base.OnDestroyView();
            // Undoes the menu provider and query subscription made for this view, so a destroyed
            // view no longer receives query changes or menu callbacks.
            if (Activity is RootActivity activity)
            {
                activity.RemoveMenuProvider(this);
                activity.SearchQueryChanged -= OnSearchQueryChanged;
            }
            _recyclerView?.RemoveOnScrollListener(_scrollListener);
            _scrollListener.Dispose();
            _scrollListener = null;

            _recyclerView.Dispose();
            _recyclerView = null;
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            // With no view there is nothing to wire, so titles, listeners and adapters are all
            // skipped.
            if (view == null)
                return;

            if (ViewModel != null && ViewModel.Nav != null)
            {

                // Title precedence: a category name wins over a search term. When neither is set,
                // the search field is expanded and the title is cleared instead.
                if (ViewModel.Nav.CategoryName.IsNotNullOrWhiteSpace())
                {
                    SetSupportActionBarTitle(ViewModel.Nav.CategoryName);
                }
                else if (ViewModel.Nav.SearchTerm.IsNotNullOrWhiteSpace())
                {
                    SetSupportActionBarTitle(ViewModel.Nav.SearchTerm);
                }
                else
                {
                    (Activity as RootActivity)?.ExpandSearch(false);
                    SetSupportActionBarTitle(string.Empty);
                }
            }


            if (Activity is RootActivity activity)
            {
                activity.SearchQueryChanged += OnSearchQueryChanged;
            }


            // Runs the view-model search for whatever _query holds at run time;
            // OnSearchQueryChanged posts it with a delay.
            _typingTimerRunnable = new Runnable(async () =>
            {
                await ViewModel.LoadSearchQuery(_query);
            });

            View.SetBackgroundColor(ThemeService.Instance.WallBackgroundColor.ToAndroidColor());
            View.FindViewById<TextView>(Resource.Id.activity_search_facets_title)?.FormatViewText(TypefaceStyle.Bold, 15);
            View.FindViewById<TextView>(Resource.Id.activity_search_external_facets_title)?.FormatViewText(TypefaceStyle.Bold, 15);

            // The swipe layout takes the wall color as background and the primary color for its
            // refresh indicator.
            var swipeRefreshLayout = View.FindViewById<MvxSwipeRefreshLayout>(Resource.Id.activity_search_scrollView);
            swipeRefreshLayout.SetBackgroundColor(ThemeService.Instance.WallBackgroundColor.ToAndroidColor());
            swipeRefreshLayout.SetColorSchemeColors(ThemeService.Instance.PrimaryBackgroundColor.ToAndroidColor());

            // Each time the listener fires it executes LoadNextPostsCommand, which is how further
            // result pages are requested.
            _scrollListener = new HomeLoadMoreOnScrollListener(() => ViewModel.LoadNextPostsCommand.Execute());
            _recyclerView = View.FindViewById<MvxRecyclerView>(Resource.Id.activity_search_recyclerView);

            _recyclerView?.AddOnScrollListener(_scrollListener);

            // The wall-v2 layout adds 15 of vertical spacing between items and pads left, top and
            // right by the screen-edge integer, leaving the bottom at 0.
            if (EltariaApp.Instance.IsWallV2Enabled)
            {
                _recyclerView.AddItemDecoration(new VerticalSpaceItemDecoration(15));
                int itemDecorationPadding = Resources.GetInteger(Resource.Integer.default_screen_edge_space);
                _recyclerView.SetPadding(itemDecorationPadding, itemDecorationPadding, itemDecorationPadding, 0);
            }

            // The result adapter receives ClickOnFirstCategory for category taps and the
            // layout-keyed binding sets that style each cell type.
            _recyclerView.Adapter = new HomeFragmentAdapter(BindingContext as IMvxAndroidBindingContext,
                ClickOnFirstCategory, GetStaticBindingSet());

            var recyclerViewFacetsFilter =
                View.FindViewById<MvxRecyclerView>(Resource.Id.activity_search_facets_recyclerView);
            recyclerViewFacetsFilter.Adapter = new SearchFiltersRecyclerAdapter(BindingContext as IMvxAndroidBindingContext);
            recyclerViewFacetsFilter.AddItemDecoration(new RightSpaceItemDecoration(15));

            // Only the facet list gets an item-click command; the external facet list below is set
            // up without one here.
            recyclerViewFacetsFilter.Adapter.ItemClick = LoadExternalSearchFacetCommand;


            var recyclerViewExternalFacetsFilter =
                View.FindViewById<MvxRecyclerView>(Resource.Id.activity_search_external_facets_recyclerView);
            recyclerViewExternalFacetsFilter.Adapter = new SearchFiltersRecyclerAdapter(BindingContext as IMvxAndroidBindingContext);
            recyclerViewExternalFacetsFilter.AddItemDecoration(new RightSpaceItemDecoration(15));
        }

        private async Task LoadExternalSearchFacet(ExternalFacetViewModel model)
        {
            // Selection is set and the facet list redrawn before the await, so the tapped facet
            // shows as selected while its results load.
            model.IsSelected = true;

            // Looks up the facet list again by id rather than keeping a field for it; the as-cast
            // leaves nothing redrawn if the adapter is of another type.
            var recyclerView = View.FindViewById<MvxRecyclerView>(Resource.Id.activity_search_facets_recyclerView);
            (recyclerView.Adapter as SearchFiltersRecyclerAdapter)?.NotifyDataSetChanged();

            await ViewModel.LoadExternalSearchFacet(model);
        }

        private void ClickOnFirstCategory(PostMoblockViewModel post)
        {
            // Passes the tapped post to the view model, which shows the channels-and-categories
            // action sheet for it.
            ViewModel.ShowChannelsAndCategoriesActionSheetCommand.Execute(post);
        }

        private void ViewModelPropertyChangedImpl(object sender, PropertyChangedEventArgs propertyChangedEventArgs)
        {
            // Each case has a when guard. A change whose guard fails matches no case and is
            // ignored, so an empty category name or search term never blanks the title.
            switch (propertyChangedEventArgs.PropertyName)
            {
                case nameof(ViewModel.Nav) when ViewModel.Nav != null && ViewModel.Nav.CategoryName.IsNotNullOrWhiteSpace():
                    SetSupportActionBarTitle(ViewModel.Nav?.CategoryName);
                    break;
                // The menu is rebuilt on a facets-button change only while a search term exists,
                // so the button state does not alter the menu before any search.
                case nameof(ViewModel.ShowFacetsButton) when ViewModel.CurrentSearchTerm.IsNotNullOrWhiteSpace():
                    UpdateMenu();
                    break;
                case nameof(ViewModel.CurrentSearchTerm) when ViewModel.CurrentSearchTerm.IsNotNullOrWhiteSpace():
                    SetSupportActionBarTitle(ViewModel.CurrentSearchTerm);
                    break;
            }
        }

        private void SetSupportActionBarTitle(string title)
        {
            // Title changes only reach a RootActivity; under any other host activity they are
            // dropped.
            if (Activity is RootActivity activity)
            {
                activity.SetSupportActionBarTitle(title);
            }
        }

        public override void OnCreateMenu(IMenu p0, MenuInflater p1)
        {
            // Rebuilds the menu from the current ShowFacetsButton value, then clears the query and
            // focuses the search view so typing can start at once.
            UpdateMenu();

            if (Activity is RootActivity activity)
            {
                activity.ExpandSearch(false);
                activity.SetQuery(string.Empty, false);
                // Both the options menu and the action view may be missing; the null-conditional
                // chain then skips the focus request.
                var viewMenu = activity.OptionsMenu?.FindItem(Resource.Id.action_search);
                AndroidX.AppCompat.Widget.SearchView searchView = viewMenu?.ActionView as AndroidX.AppCompat.Widget.SearchView;
                searchView?.RequestFocus();
            }
        }

        private void UpdateMenu()
        {
            // Search is always shown; the facets button follows the view model's ShowFacetsButton
            // value at the time of the call.
            var builder = new EltariaActionBarBuilder()
                .ShowSearchButton(true)
                .ShowFacetsButton(ViewModel.ShowFacetsButton);

            if (Activity is RootActivity activity)
            {
                activity.FormatEltariaMenu(builder.Build());
            }
        }

        public override bool OnMenuItemSelected(IMenuItem item)
        {
            // Only the facets item does anything, but true is returned for every item, so the
            // selection is reported as handled in all cases.
            if (item.ItemId == Resource.Id.menuItem_Facets)
            {
                ViewModel?.ToggleFacetsMenu();
            }

            return true;
        }



        private void OnSearchQueryChanged(object sender, string query)
        {
            _query = query;
            // Debounce with a three-character minimum. "ca" cancels any pending load. "cat" posts
            // a load 500 ms ahead, and "cats" typed within those 500 ms cancels it and posts
            // again, so only "cats" is searched. An empty or null query just cancels.
            if (string.IsNullOrEmpty(query) || query.Length < 3)
            {
                View.RemoveCallbacks(_typingTimerRunnable);
            }
            else
            {
                View.RemoveCallbacks(_typingTimerRunnable);
                View.PostDelayed(_typingTimerRunnable, 500);
            }
        }

        /// <summary>
        /// Maps a cell layout resource id to the bindings applied to views in that layout.
        /// Dictionary.Add throws on a repeated key, so no step here may register a layout id that
        /// an earlier step already added.
        /// </summary>
        private IDictionary<int, StaticBindingSet> GetStaticBindingSet()
        {
            var staticBindingSetDictionary = new Dictionary<int, StaticBindingSet>();
            AddPinnedMoblockBindingSet(staticBindingSetDictionary);

            // The shared wall bindings go into the same dictionary between the pinned entry and
            // the external entries.
            WallsStaticBindings.GetStaticBindingSet(staticBindingSetDictionary, BindingContext as IMvxAndroidBindingContext);

            AddExternalDocumentBindingSet(staticBindingSetDictionary);
            AddExternalContentBindingSet(staticBindingSetDictionary);
            AddExternalLinkBindingSet(staticBindingSetDictionary);
            AddExternalPeopleBindingSet(staticBindingSetDictionary);
            AddExternalMessageBindingSet(staticBindingSetDictionary);
            AddExternalCalendarBindingSet(staticBindingSetDictionary);

            return staticBindingSetDictionary;
        }

        /// <summary>
        /// The pinned cell contains its own recycler view. When that view is bound, it gets a fresh
        /// adapter whose only layout, the post item image, tints three images.
        /// </summary>
        private void AddPinnedMoblockBindingSet(Dictionary<int, StaticBindingSet> staticBindingSetDictionary)
        {
            var staticBindingSetPostMoblocks = new StaticBindingSet();
            staticBindingSetPostMoblocks.Bind<MvxRecyclerView>(Resource.Id.cell_pinned_post_moblock_items_recyclerView)

                .Do((recyclerView =>
                {
                    var itemsStaticBindingSet = new Dictionary<int, StaticBindingSet>();
                    var staticBindingSetForMoblock = new StaticBindingSet();
                    staticBindingSetForMoblock.Bind<ImageView>(Resource.Id.facet_filter_content_image)
                        .Do(imageView =>
                        {
                            // SrcIn keeps the image's shape and alpha but replaces every visible
                            // pixel with the tint color.
                            imageView.SetColorFilter(ThemeService.Instance.PrimaryBackgroundColor.ToAndroidColor(), PorterDuff.Mode.SrcIn);
                        });
                    staticBindingSetForMoblock.Bind<ImageView>(Resource.Id.cell_pinned_post_moblock_item_imageview_icon)
                        .Do(imageView =>
                        {
                            imageView.SetColorFilter(ThemeService.Instance.PrimaryBackgroundColor.ToAndroidColor(), PorterDuff.Mode.SrcIn);
                        });
                    staticBindingSetForMoblock.Bind<ImageView>(Resource.Id.cell_pinned_post_moblock_item_imageview_action_like)
                        .Do(imageView =>
                        {
                            // The like icon uses the not-liked color; nothing in these bindings
                            // changes it when a post is liked.
                            imageView.SetColorFilter(ThemeService.Instance.ActionLikeNotLikedColor.ToAndroidColor(), PorterDuff.Mode.SrcIn);
                        });

                    itemsStaticBindingSet.Add(Resource.Layout.cell_post_moblock_item_image, staticBindingSetForMoblock);
                    // A new nested adapter is built on each binding run of the pinned cell, using
                    // the fragment's binding context.
                    recyclerView.Adapter = new StaticBindableRecyclerAdapter(BindingContext as IMvxAndroidBindingContext, itemsStaticBindingSet);
                }));
            staticBindingSetDictionary.Add(Resource.Layout.cell_pinned_post_moblock_items, staticBindingSetPostMoblocks);
        }

        private void AddExternalDocumentBindingSet(Dictionary<int, StaticBindingSet> staticBindingSetDictionary)
        {
            // Document cells combine the card, date, title and content bindings with the M365 file
            // bindings, which target some of the same view ids again at smaller sizes.
            var staticBindingSet = GetExternalCardViewBinding();
            GetExternalDateBinding(staticBindingSet);
            GetExternalTitleBinding(staticBindingSet);
            GetExternalContentBinding(staticBindingSet);
            GetExternalM365FileBinding(staticBindingSet);
            staticBindingSetDictionary.Add(Resource.Layout.external_doc_list_item, staticBindingSet);
        }

        private void AddExternalMessageBindingSet(Dictionary<int, StaticBindingSet> staticBindingSetDictionary)
        {
            // Message cells add the sender line and visual icon on top of the common card, date,
            // title and content bindings.
            var staticBindingSet = GetExternalCardViewBinding();
            GetExternalDateBinding(staticBindingSet);
            GetExternalTitleBinding(staticBindingSet);
            GetExternalContentBinding(staticBindingSet);
            GetExternalFromBinding(staticBindingSet);
            GetExternalVisualIconBinding(staticBindingSet);
            staticBindingSetDictionary.Add(Resource.Layout.external_message_list_item, staticBindingSet);
        }

        private void AddExternalCalendarBindingSet(Dictionary<int, StaticBindingSet> staticBindingSetDictionary)
        {
            // Calendar cells use the most bindings: the message set plus the phone button and the
            // calendar icon.
            var staticBindingSet = GetExternalCardViewBinding();
            GetExternalPhoneBtnBinding(staticBindingSet);
            GetExternalCalendarIconBinding(staticBindingSet);
            GetExternalDateBinding(staticBindingSet);
            GetExternalTitleBinding(staticBindingSet);
            GetExternalContentBinding(staticBindingSet);
            GetExternalFromBinding(staticBindingSet);
            GetExternalVisualIconBinding(staticBindingSet);
            staticBindingSetDictionary.Add(Resource.Layout.external_calendar_list_item, staticBindingSet);
        }

        private void AddExternalContentBindingSet(Dictionary<int, StaticBindingSet> staticBindingSetDictionary)
        {
            // Plain content cells get just the common card, date, title and content bindings.
            var staticBindingSet = GetExternalCardViewBinding();
            GetExternalDateBinding(staticBindingSet);
            GetExternalTitleBinding(staticBindingSet);
            GetExternalContentBinding(staticBindingSet);
            staticBindingSetDictionary.Add(Resource.Layout.external_content_list_item, staticBindingSet);
        }

        private void AddExternalLinkBindingSet(Dictionary<int, StaticBindingSet> staticBindingSetDictionary)
        {
            // Link cells have no content binding; a domain line styled at size 16 takes its place.
            var staticBindingSet = GetExternalCardViewBinding();

            GetExternalDateBinding(staticBindingSet);
            GetExternalTitleBinding(staticBindingSet);

            staticBindingSet.Bind<TextView>(Resource.Id.list_item_external_link_domain)
                .Do(view =>
                {
                    view.FormatViewText(TypefaceStyle.Normal, 16);
                });

            staticBindingSetDictionary.Add(Resource.Layout.external_link_list_item, staticBindingSet);
        }

        private void AddExternalPeopleBindingSet(Dictionary<int, StaticBindingSet> staticBindingSetDictionary)
        {
            // People cells style only the card, title and content, with no date line.
            var staticBindingSet = GetExternalCardViewBinding();
            GetExternalTitleBinding(staticBindingSet);
            GetExternalContentBinding(staticBindingSet);
            staticBindingSetDictionary.Add(Resource.Layout.external_people_list_item, staticBindingSet);
        }

        /// <summary>
        /// Starts every external binding set with the card background set to the post color, so all
        /// external cell types share that look.
        /// </summary>
        private StaticBindingSet GetExternalCardViewBinding()
        {
            var staticBindingSet = new StaticBindingSet();
            staticBindingSet.Bind<CardView>(Resource.Id.list_item_external_content_cardview)
                .Do(view =>
                {
                    view.SetCardBackgroundColor(ThemeService.Instance.PostBackgroundColor.ToAndroidColor());
                });
            return staticBindingSet;
        }

        /// <summary>
        /// The date view is formatted by FormatViewTextDateTime rather than a fixed style and size.
        /// </summary>
        private void GetExternalDateBinding(StaticBindingSet staticBindingSet)
        {
            staticBindingSet.Bind<TextView>(Resource.Id.list_item_date_textView)
                .Do(view =>
                {
                    view.FormatViewTextDateTime();
                });
        }

        private void GetExternalTitleBinding(StaticBindingSet staticBindingSet)
        {
            staticBindingSet.Bind<TextView>(Resource.Id.list_item_external_title)

                .Do(view =>
                {
                    view.FormatViewText(TypefaceStyle.Bold, 16);
                });
        }

        private void GetExternalContentBinding(StaticBindingSet staticBindingSet)
        {
            staticBindingSet.Bind<TextView>(Resource.Id.list_item_external_content)
                .Do(view =>
                {
                    view.FormatViewText(TypefaceStyle.Normal, 14);
                });
        }

        private void GetExternalFromBinding(StaticBindingSet staticBindingSet)
        {
            staticBindingSet.Bind<TextView>(Resource.Id.list_item_external_from)
                .Do(view =>
                {
                    view.FormatViewText(TypefaceStyle.Bold, 16);
                });
        }

        private void GetExternalCalendarIconBinding(StaticBindingSet staticBindingSet)
        {
            staticBindingSet.Bind<ImageView>(Resource.Id.list_item_date_calendar_icon)
                .Do(view =>
                {
                    // Passes transparent as a color string, the foreground theme color and 40 to
                    // FormatImageView.
                    view.FormatImageView(Color.Transparent.ToString(), ThemeService.Instance.ViewsForegroundColor,
                        40);
                });
        }

        private void GetExternalVisualIconBinding(StaticBindingSet staticBindingSet)
        {
            staticBindingSet.Bind<ImageView>(Resource.Id.list_item_external_visual_icon)
                .Do(view =>
                {
                    // Both colors passed are transparent, with 35 as the size argument.
                    view.FormatImageView(Color.Transparent.ToString(), Color.Transparent.ToString(), 35);
                });
        }

        private void GetExternalPhoneBtnBinding(StaticBindingSet staticBindingSet)
        {
            staticBindingSet.Bind<TextView>(Resource.Id.list_item_button_telephone)
                .Do(view =>
                {
                    view.FormatViewText(TypefaceStyle.Normal, 14);
                    view.SetTextColor(ThemeService.Instance.ButtonsTextColor.ToAndroidColor());

                    // A new rounded drawable filled with the button color replaces the view's
                    // background on every binding run; SetCornerRadius takes pixels.
                    var draw = new GradientDrawable();
                    draw.SetCornerRadius(5);
                    draw.SetColor(ThemeService.Instance.ButtonsColor.ToAndroidColor());
                    view.Background = draw;
                });
        }

        private void GetExternalM365FileBinding(StaticBindingSet staticBindingSet)
        {
            // This and the next three bindings target ids that other helpers in the document set
            // also bind (title at 16, date at its date format), here at sizes 14 and 12.
            staticBindingSet.Bind<TextView>(Resource.Id.list_item_external_title)
                .Do(view =>
                {
                    view.FormatViewText(TypefaceStyle.Bold, 14);
                });

            staticBindingSet.Bind<TextView>(Resource.Id.list_item_external_from)
                .Do(view =>
                {
                    view.FormatViewText(TypefaceStyle.Normal, 12);
                });

            // The expiry line is styled only in this set, so only document cells format it.
            staticBindingSet.Bind<TextView>(Resource.Id.list_item_date_expireTextView)
               .Do(view =>
               {
                   view.FormatViewText(TypefaceStyle.Normal, 12);
               });

            staticBindingSet.Bind<TextView>(Resource.Id.list_item_date_textView)
                .Do(view =>
                {
                    view.FormatViewText(TypefaceStyle.Normal, 12);
                });
        }
    }
}
