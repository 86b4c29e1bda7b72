/*
 * Shows the wall-of-fame screen: a title, a description and a recycler list of cards, all colored
 * from the view model's WofTheme. When the view is created it registers a back callback, styles
 * the text views, creates the list adapter with fixed per-cell styling, and applies theme colors
 * if a theme is already present. It then listens to the view model's PropertyChanged, so a later
 * WofTheme value recolors the screen and hands the theme to the existing adapter instead of
 * building a new one. OnDestroy drops that subscription and the cached views.
 */
using System.Collections.Generic;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using AndroidX.CardView.Widget;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Adapters.StaticBindableAdapter;
using Renlaro.Eltaria.Mobile.Droid.Helpers.Adapters.StaticBindableAdapter;
using Eltaria.Mobile.Core.ViewModels.Badges;
using Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Base;
using Eltaria.Mobile.Core.Services.Theme;
using Eltaria.Mobile.Core.ViewModels.Root;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.EmbeddedResources;
using Eltaria.Mobile.Theme;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using Android.OS;
using Renlaro.Eltaria.Mobile.Droid;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Renlaro.Eltaria.Mobile.Droid.Views.Activities;
using Renlaro.Eltaria.Mobile.Droid.Views.Controls;
using Renlaro.Eltaria.Mobile.Droid.Helpers.BackCallbacks;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.ViewModels;
using System.ComponentModel;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Badges
{
    /// <summary>
    /// Presented inside the nav_host_root_fragment container of the activity that hosts
    /// RootViewModel.
    /// </summary>
    [MvxFragmentPresentation(typeof(RootViewModel), Resource.Id.nav_host_root_fragment, true,
        Resource.Animation.enter_right_to_left, 2130771969, 2130771968, Resource.Animation.exit_left_to_right)]
    public class WallOfFameFragment : FragmentBase<WallOfFameViewModel>
    {
        /// <summary>
        /// Cached in InitLayout and read by InitTheme; InitTheme needs InitLayout to have run
        /// first.
        /// </summary>
        TextView _title;
        TextView _description;
        protected override int FragmentId => Resource.Layout.fragment_wall_of_fame;
        protected override int SelectedMenuEntryId => Resource.Id.navigation_settings_menu;
        protected override bool ShouldLockDrawerMenu => true;

        /// <summary>
        /// OnViewCreated subscribes to PropertyChanged, so the handler is removed here; otherwise
        /// the view model would keep calling into this destroyed fragment.
        /// </summary>
        public override void OnDestroy()
        {
            if (ViewModel != null)
            {
                ViewModel.PropertyChanged -= ViewModel_PropertyChanged;
            }
            _title = null;
            _description = null;
            base.OnDestroy();
        }

        protected override void SetSupportActionBarTitle()
        {
            ((RootActivity)Activity).SetSupportActionBarTitle(MenuStrings.MenuEntryWallOfFame.ToFirstLetterUpperCase());
        }

        protected override void SetSupportActionLeftButton()
        {
            ((RootActivity)Activity).SetBackArrow();
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            // With no view there is nothing to find or style, so the layout and the subscription
            // are skipped.
            if (view == null)
                return;

            if (Activity is RootActivity activity)
            {
                // Registered against ViewLifecycleOwner, so the dispatcher drops the callback when
                // the view is destroyed and a recreated view gets a fresh one.
                _onBackPressedCallback = new BackToFirstLevelNavigationCallback(activity, true);
                activity.OnBackPressedDispatcher.AddCallback(ViewLifecycleOwner, _onBackPressedCallback);
            }

            InitLayout();

            // Removing before adding keeps exactly one subscription when OnViewCreated runs again
            // for the same view model, for example after returning from the back stack.
            ViewModel.PropertyChanged -= ViewModel_PropertyChanged;
            ViewModel.PropertyChanged += ViewModel_PropertyChanged;
        }

        void ViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // A theme change can arrive while no view exists; InitTheme and InitList both call
            // FindViewById on View and need it.
            if (View == null)
                return;

            if (e.PropertyName == nameof(ViewModel.WofTheme))
            {
                InitTheme();
                InitList();
            }
        }

        /// <summary>
        /// InitList runs before the theme check, so the adapter exists even when WofTheme is still
        /// null; the adapter then starts with a null theme.
        /// </summary>
        void InitLayout()
        {
            _title = View.FindViewById<TextView>(Resource.Id.wall_of_fame_title);

            ThemeHelper.FormatViewTitle(_title, 20);

            _description = View.FindViewById<TextView>(Resource.Id.wall_of_fame_description);
            ThemeHelper.FormatViewText(_description, TypefaceStyle.Normal, 15);

            InitList();

            if (ViewModel != null && ViewModel.WofTheme != null)
            {
                InitTheme();
            }
        }

        /// <summary>
        /// Creates the adapter only once per list. Later calls, such as from a WofTheme change,
        /// just pass the new theme to the existing adapter, so its items and static bindings stay
        /// in place.
        /// </summary>
        void InitList()
        {
            var recyclerView = View.FindViewById<MvxRecyclerView>(Resource.Id.list);
            if (recyclerView.Adapter != null && recyclerView.Adapter is WofRecyclerAdapter)
            {
                if (ViewModel != null && ViewModel.WofTheme != null)
                {
                    ((WofRecyclerAdapter)recyclerView.Adapter).SetTheme(ViewModel.WofTheme);
                }
            }
            else
            {
                // BindingContext is passed with an "as" cast, so the adapter receives null if it
                // is not an IMvxAndroidBindingContext.
                recyclerView.Adapter = new WofRecyclerAdapter(BindingContext as IMvxAndroidBindingContext, ViewModel?.WofTheme, GetStaticBindingList());
            }
        }

        /// <summary>
        /// Expects WofTheme to be non-null; InitLayout checks it, and the PropertyChanged path
        /// calls this whenever WofTheme changes.
        /// </summary>
        void InitTheme()
        {
            // MainBackColor is resolved with ThemeService's ViewsBackgroundColor as its argument;
            // title and description both take MainTextColor.
            View.SetBackgroundColor(ViewModel.WofTheme.MainBackColor.GetWofThemeColor(ThemeService.Instance.ViewsBackgroundColor).ToAndroidColor());
            _title.SetTextColor(ViewModel.WofTheme.MainTextColor.GetWofThemeColor().ToAndroidColor());
            _description.SetTextColor(ViewModel.WofTheme.MainTextColor.GetWofThemeColor().ToAndroidColor());

            // In dark mode the line under the title is left with the color the layout gives it.
            if (!ThemeService.Instance.UseDarkMode)
            {
                View.FindViewById(Resource.Id.wall_of_fame_title_line).SetBackgroundColor(ViewModel.WofTheme.MainBackOpacity.GetWofThemeColor().ToAndroidColor());
            }
        }

        /// <summary>
        /// Maps a cell layout id to the styling applied to views inside cells of that layout. Each
        /// Bind picks a view id in the cell and Do gives the action run on it. Only
        /// cell_wall_of_fame has an entry.
        /// </summary>
        IDictionary<int, StaticBindingSet> GetStaticBindingList()
        {
            var result = new Dictionary<int, StaticBindingSet>();
            var binding = new StaticBindingSet();
            binding.Bind<CardView>(Resource.Id.cell_wof_root).Do(view => view.SetCardBackgroundColor((int)ThemeService.Instance.ViewsBackgroundColor.ToAndroidColor()));
            binding.Bind<TextView>(Resource.Id.cell_wof_title).Do(textView => ThemeHelper.FormatViewTitle(textView, 16));
            binding.Bind<TextView>(Resource.Id.cell_wof_description).Do(textView => ThemeHelper.FormatViewText(textView, TypefaceStyle.Normal, 14));

            binding.Bind<HorizontalMvxRecyclerView>(Resource.Id.cell_wof_recyclerview).Do(v =>
            {
                // Each nested horizontal list gets an item decoration built with 8, the same value
                // for every card.
                v.AddItemDecoration(new Droid.Helpers.RecyclerViewHelper.RightSpaceItemDecoration(8));
            });

            result.Add(Resource.Layout.cell_wall_of_fame, binding);

            return result;
        }
    }
}
