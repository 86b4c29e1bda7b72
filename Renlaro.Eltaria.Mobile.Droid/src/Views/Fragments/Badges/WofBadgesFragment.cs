/*
 * Shows the Wall of Fame badges as a list with a title, a description, a no-badges label, and
 * audience and range selectors. Colors come from the view model's WofTheme, with app theme colors
 * passed alongside where the wof value may be absent. InitLayout looks up the views and builds the
 * adapter, and it applies the theme if WofTheme already exists. A later WofTheme change reapplies
 * the theme and refreshes the list once the views exist. The range selector opens a bottom sheet
 * of period names. Picking one sets the selected period and runs the refresh command.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using AndroidX.CardView.Widget;
using AndroidX.RecyclerView.Widget;
using Renlaro.Eltaria.Mobile.Droid.Helpers.Adapters.StaticBindableAdapter;
using Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Adapters.StaticBindableAdapter;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Renlaro.Eltaria.Mobile.Droid.Helpers.RecyclerViewHelper;
using Renlaro.Eltaria.Mobile.Droid.Views.Activities;
using Renlaro.Eltaria.Mobile.Droid.Views.BottomSheet;
using Renlaro.Eltaria.Mobile.Droid.Views.Controls;
using Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Base;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using Eltaria.DataObject.WallOfFame.Filters;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Core.Services.Theme;
using Eltaria.Mobile.Core.ViewModels.Badges;
using Eltaria.Mobile.Core.ViewModels.Root;
using Eltaria.Mobile.EmbeddedResources;
using Eltaria.Mobile.Theme;
using TypefaceStyle = Android.Graphics.TypefaceStyle;
using Renlaro.Eltaria.Mobile.Droid.Views.Dialogs;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Badges
{
    [MvxFragmentPresentation(typeof(RootViewModel), Resource.Id.content_frame, true,
        Resource.Animation.slide_in_right, Resource.Animation.abc_fade_out, Resource.Animation.abc_fade_in, Resource.Animation.slide_out_right,
        int.MinValue, null, false, null, "", MvxPopBackStack.Inclusive, false)]
    [Register("renlaro.eltaria.mobile.droid.views.fragments.WofBadgesFragment")]
    public class WofBadgesFragment : FragmentBase<WallOfFameBadgesViewModel>
    {
        #region Properties and variables

        protected override int FragmentId => Resource.Layout.fragment_badges;
        protected override int SelectedMenuEntryId => Resource.Id.fragment_home_menu_entry;

        // Components
        private TextView _title;        
        private TextView _description;
        private TextView _noBadgesLabel;
        /// <summary>
        /// Both selectors are themed, but only the range selector gets a click handler.
        /// </summary>
        private GroupSelectorView _audienceSelector, _rangeSelector;
        private MvxRecyclerView _list;

        protected override bool ShouldLockDrawerMenu => true;

        #endregion

        #region Standard workflow

        public override void OnViewModelSet()
        {
            base.OnViewModelSet();
            // The handler is added here and removed in OnDestroy, not OnDestroyView. Events can
            // therefore arrive while no view exists, which the handler checks for.
            ViewModel.PropertyChanged += ViewModelOnPropertyChanged;
        }

        public override void OnDestroy()
        {
            base.OnDestroy();
            ViewModel.PropertyChanged -= ViewModelOnPropertyChanged;
        }

        private void ViewModelOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {            
            // The property name is compared as a literal string, so it must match the view model's
            // property name exactly.
            if (e.PropertyName == "WofTheme")
            {
                // _list is null before InitLayout has run, and View is null once the view is gone.
                // In both cases nothing is themed yet; InitLayout applies the theme itself if
                // WofTheme is set by then.
                if (View == null || _list == null) return;
                InitTheme();
                InitList();
            }
        }

        // HEADER MENU
        protected override void SetSupportActionBarTitle()
        {
            (Activity as RootActivity).SetSupportActionBarTitle(MenuStrings.MenuEntryWallOfFame.ToFirstLetterUpperCase());
        }

        // HEADER MENU
        protected override void SetSupportActionLeftButton()
        {
            (Activity as RootActivity).SetBackArrow();
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            if (view == null) return;            

            InitLayout();            
        }

        #endregion

        #region Layout        

        private void InitLayout()
        {                        
            _title = View.FindViewById<TextView>(Resource.Id.title);
            _title.FormatViewTitle();

            _description = View.FindViewById<TextView>(Resource.Id.description);
            _description.FormatViewText();

            _noBadgesLabel = View.FindViewById<TextView>(Resource.Id.no_badges_label);
            // The no-badges label uses italic text at size 15.
            _noBadgesLabel.FormatViewText(TypefaceStyle.Italic, 15);

            // List
            _list = View.FindViewById<MvxRecyclerView>(Resource.Id.posts_recycler_view);
            // The spacing decoration is added only here. InitList can run again, but it only
            // rethemes or replaces the adapter, so decorations do not pile up.
            _list.AddItemDecoration(new GridSpaceItemDecoration(2));
            InitList();

            // Selectors
            _audienceSelector = View.FindViewById<GroupSelectorView>(Resource.Id.selector_audience);
            _rangeSelector = View.FindViewById<GroupSelectorView>(Resource.Id.selector_range);
            _rangeSelector.Click += SelectorDurationClicked;

            // With no WofTheme, the views keep the formatting from the Format calls above until a
            // WofTheme change triggers InitTheme.
            if (ViewModel != null && ViewModel.WofTheme != null)
            {
                InitTheme();
            }
        }

        private void InitTheme()
        {
            // Background, card and selector colors pass an app theme color as the second argument
            // to GetWofThemeColor; the title and description pass only the wof color.
            View.SetBackgroundColor(ThemeServiceExtensions.GetWofThemeColor(ViewModel.WofTheme.MainBackColor, ThemeService.Instance.ViewsBackgroundColor).ToAndroidColor());

            _title.SetTextColor(ThemeServiceExtensions.GetWofThemeColor(ViewModel.WofTheme.MainTextColor).ToAndroidColor());
            _description.SetTextColor(ThemeServiceExtensions.GetWofThemeColor(ViewModel.WofTheme.MainTextColor).ToAndroidColor());
            _noBadgesLabel.SetTextColor(ThemeServiceExtensions.GetWofThemeColor(ViewModel.WofTheme.CardTextColor, ThemeService.Instance.ViewsForegroundColor).ToAndroidColor());
            // The label background is the card back color with its alpha adjusted by 0.5, drawn
            // with corners of radius 20.
            _noBadgesLabel.Background = ThemeHelper.GetRadiusCornerDrawable(ImageHelper.AdjustAlpha(ThemeServiceExtensions.GetWofThemeColor(ViewModel.WofTheme.CardBackColor, ThemeService.Instance.ViewsBackgroundColor).ToAndroidColor(), 0.5f), 20);
            
            // The two card colors are computed once here and shared by both selectors.
            var textColor = ThemeServiceExtensions.GetWofThemeColor(ViewModel.WofTheme.CardTextColor, ThemeService.Instance.ViewsForegroundColor);
            var viewsBackgroundColor = ThemeServiceExtensions.GetWofThemeColor(ViewModel.WofTheme.CardBackColor, ThemeService.Instance.ViewsBackgroundColor);
            _audienceSelector.SetColors(textColor.ToAndroidColor(), viewsBackgroundColor.ToAndroidColor());
            _rangeSelector.SetColors(textColor.ToAndroidColor(), viewsBackgroundColor.ToAndroidColor());

            InitList();

            // Should not be filtered, it is a color with opacity, filtering will mess it
            if(!ThemeService.Instance.UseDarkMode)
                View.FindViewById(Resource.Id.main_back).SetBackgroundColor(ThemeServiceExtensions.GetWofThemeColor(ViewModel.WofTheme.MainBackOpacity).ToAndroidColor());
        }

        private void InitList()
        {
            // An existing BaseWofRecyclerAdapter is kept, and only the current theme is pushed to
            // it when there is one. Otherwise a new adapter is built with the binding context, the
            // theme (which may be null) and the static binding list.
            if (_list.Adapter != null && _list.Adapter is BaseWofRecyclerAdapter)
            {
                if (ViewModel != null && ViewModel.WofTheme != null)
                {
                    ((BaseWofRecyclerAdapter)_list.Adapter).SetTheme(ViewModel.WofTheme);
                }
            }
            else
            {
                _list.Adapter = new BaseWofRecyclerAdapter(BindingContext as IMvxAndroidBindingContext, ViewModel?.WofTheme, GetStaticBindingList());
            }
        }

        private void SelectorDurationClicked(object sender, EventArgs e)
        {
            // PERIOD
            if (ViewModel.PeriodSelectorDatasNames != null && ViewModel.SelectedPeriodSelectorData != null)
            {
                // The preselected row is the index of the period whose GetValue equals that of the
                // current selection. FindIndex gives -1 when none matches.
                var bottomSheet = new BottomSheetListDialog(ViewModel.PeriodSelectorDatasNames, WofDurationOptionClicked, ViewModel.PeriodSelectorDatas.FindIndex(i => i.GetValue() == ViewModel.SelectedPeriodSelectorData.GetValue()));
                bottomSheet.Show(ChildFragmentManager, bottomSheet.Tag);
            }            
        }

        /// <summary>
        /// This is the bottom sheet's callback, so it is async void and awaits the refresh itself.
        /// </summary>
        public async void WofDurationOptionClicked(int position)
        {
            // Returns early when the position is past the item count; for example, with 3 periods
            // and position 5, 3 < 5 returns.
            if (ViewModel.PeriodSelectorDatas.Safe().Count() < position) return;
            
            ViewModel.SelectedPeriodSelectorData = ViewModel.PeriodSelectorDatas[position];
            if (ViewModel.SelectedPeriodSelectorData != null)
            {
                // The refresh command runs only when the chosen entry is not null.
                await ViewModel.WOFItemRefreshCommand.ExecuteAsync();
            }
        }

        private IDictionary<int, StaticBindingSet> GetStaticBindingList()
        {
            // Maps an item layout id to the view formatting for that layout. The only entry is for
            // item_wof_badge: the card background in the app theme color, plus a formatted title
            // and description.
            var result = new Dictionary<int, StaticBindingSet>();

            var item = new StaticBindingSet();
            item.Bind<CardView>(Resource.Id.wof_card)
                .Do(view => { view.SetCardBackgroundColor(ThemeService.Instance.ViewsBackgroundColor.ToAndroidColor()); });
            item.Bind<TextView>(Resource.Id.title).Do(textView => { textView.FormatViewTitle(); });                        
            item.Bind<TextView>(Resource.Id.description).Do(textView => { textView.FormatViewText(); });
            result.Add(Resource.Layout.item_wof_badge, item);

            return result;
        }
        #endregion
    }
}
