/*
 * Shows the detail screen for one wall-of-fame badge: a ranked participant list, a three-place
 * podium with a banner, and audience and period selectors, all colored from the view model's
 * WofTheme. OnCreateView clears the toolbar title. OnViewCreated then calls InitLayout, which
 * finds and styles the views, builds the recycler adapter from per-layout static bindings, and
 * hooks up click handlers. Clicks on list rows and on podium views both reach OnUserClick, which
 * opens the user's detail. The period selector opens a bottom sheet; the chosen entry replaces
 * SelectedPeriodSelectorData and reruns UpdateWofDatasCommand.
 */
using System;
using System.Windows.Input;
using System.Collections.Generic;
using System.Linq;
using Android.Views;
using Android.OS;
using Android.Widget;
using Android.Graphics;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Commands;
using Eltaria.Mobile.Core.ViewModels.Root;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Theme;
using Eltaria.Mobile.Core.Services.Theme;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Core.ViewModels.Badges;
using Renlaro.Eltaria.Mobile.Droid.Views.Activities;
using Renlaro.Eltaria.Mobile.Droid.Views.BottomSheet;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Helpers.Adapters.StaticBindableAdapter;
using Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Adapters.StaticBindableAdapter;
using Renlaro.Eltaria.Mobile.Droid.Views.Controls;
using MvvmCross.DroidX.RecyclerView;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Base;
using Renlaro.Eltaria.Mobile.Droid.Helpers.RecyclerViewHelper;
using Renlaro.Eltaria.Mobile.Droid.Views.Controls.Wall;
using Renlaro.Eltaria.Mobile.Droid.Views.Dialogs;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Badges
{
    /// <summary>
    /// WofBadgeDetailFragment Class
    /// </summary>
    [MvxFragmentPresentation(typeof(RootViewModel), Resource.Id.content_frame, true, Resource.Animation.enter, Resource.Animation.exit, Resource.Animation.pop_enter, Resource.Animation.pop_exit, popBackStackImmediateFlag: MvxPopBackStack.Inclusive)]
    [global::Android.Runtime.Register("renlaro.eltaria.mobile.droid.views.fragments.WofBadgeDetailFragment")]
    public class WofBadgeDetailFragment : FragmentBase<WallOfFameDetailViewModel>
    {
        /// <summary>
        /// Title, description and participant labels are looked up once in InitLayout and recolored
        /// later by InitTheme, so they stay null until OnViewCreated has run with a non-null view.
        /// </summary>
        private TextView _title;
        private TextView _description;
        private TextView _participantsLabel;
        private TextView _noParticipantsLabel;

        /// <summary>
        /// Text views inside the podium banner, styled at 14f in InitLayout and given the podium
        /// row text color in InitTheme.
        /// </summary>
        private TextView _bannerUserName;
        private TextView _bannerActionsLabel;
        private TextView _banner;
        /// <summary>
        /// Both selectors are colored in InitTheme, but only the period selector gets a click
        /// handler here.
        /// </summary>
        private GroupSelectorView _audienceSelector;
        private GroupSelectorView _periodSelector;

        /// <inheritdoc *>
        protected override int FragmentId => Resource.Layout.wof_badge_detail_fragment;

        /// <inheritdoc *>
        protected override int SelectedMenuEntryId => Resource.Id.menu_wall_of_fame;

        /// <summary>
        /// Wraps OnUserClick so the recycler can invoke it with the tapped row's view model; each
        /// read of the property builds a new command, and it is read once in InitLayout.
        /// </summary>
        private ICommand OnItemClick => new MvxCommand<WallOfFameDetailUserViewModel>(OnUserClick);

        /// <summary>
        /// Fragment custom view setup
        /// </summary>
        /// <param name="inflater"></param>
        /// <param name="container"></param>
        /// <param name="savedInstanceState"></param>
        /// <returns>The associated view</returns>
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // The base class creates the view; the toolbar title is cleared only when the hosting
            // activity is a RootActivity.
            View view = base.OnCreateView(inflater, container, savedInstanceState);

            //Update toolbar content
            if (this.Activity is RootActivity rootActivity)
                rootActivity.SetSupportActionBarTitle(string.Empty);
         
            return view;
        }

        /// <summary>
        /// Initialize the layout once the view is created
        /// </summary>
        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            // InitLayout reads the fragment's View property, so nothing is wired or themed when no
            // view was produced.
            if (view == null)
                return;

            // Init group layout
            this.InitLayout();
        }

        /// <summary>
        /// Finds every view once, applies font style and size, and connects the adapter and
        /// handlers. Fields must be assigned here before InitTheme runs, because InitTheme colors
        /// them.
        /// </summary>
        private void InitLayout()
        {
            _title = View.FindViewById<TextView>(Resource.Id.wof_title_textview);
            _title.FormatViewTitle(17f);
            _description = View.FindViewById<TextView>(Resource.Id.wof_description_textview);
            _description.FormatViewText(TypefaceStyle.Normal, 15f);
            _participantsLabel = View.FindViewById<TextView>(Resource.Id.wof_participant_label);
            _participantsLabel.FormatViewText(TypefaceStyle.Normal, 15f);
            _noParticipantsLabel = View.FindViewById<TextView>(Resource.Id.wof_no_user_textview);
            _noParticipantsLabel.FormatViewText(TypefaceStyle.Italic, 15f);

            _banner = View.FindViewById<TextView>(Resource.Id.podium_banner_textview);
            _banner.FormatViewText(TypefaceStyle.Normal, 14f);

            _bannerUserName = View.FindViewById<TextView>(Resource.Id.podium_banner_username);
            _bannerUserName.FormatViewText(TypefaceStyle.Normal, 14f);

            _bannerActionsLabel = View.FindViewById<TextView>(Resource.Id.podium_banner_action_textview);
            _bannerActionsLabel.FormatViewText(TypefaceStyle.Bold, 14f);

            var recyclerView = View.FindViewById<MvxRecyclerView>(Resource.Id.wof_rankings_mvxrecyclerview);

            // The adapter receives the binding context, the badge theme, and a dictionary of
            // static bindings keyed by item layout id, so each row template is styled as it is
            // created.
            recyclerView.Adapter = new BaseWofRecyclerAdapter(this.BindingContext as IMvxAndroidBindingContext, this.ViewModel.WofTheme, this.GetStaticBinding());
            // Adds vertical spacing of 4 between ranking rows.
            recyclerView.AddItemDecoration(new VerticalSpaceItemDecoration(4));
            recyclerView.ItemClick = OnItemClick;

            _audienceSelector = View.FindViewById<GroupSelectorView>(Resource.Id.wof_audience_selector);
            _periodSelector = View.FindViewById<GroupSelectorView>(Resource.Id.wof_period_selector);
            _periodSelector.Click += SelectorDurationClicked;

            // All three podium views share one handler, which reads the clicked user from the
            // sender.
            View.FindViewById<WofPodiumUserView>(Resource.Id.podium_first_user_view_detail).Click += WofBadgeDetailFragment_Click;
            View.FindViewById<WofPodiumUserView>(Resource.Id.podium_second_user_view_detail).Click += WofBadgeDetailFragment_Click;
            View.FindViewById<WofPodiumUserView>(Resource.Id.podium_third_user_view_detail).Click += WofBadgeDetailFragment_Click;

            // Theming depends on WofTheme, so it is skipped when the view model or its theme is
            // missing, and the views keep their layout defaults.
            if(ViewModel != null && ViewModel.WofTheme != null)
            {
                InitTheme();
            }
        }
        /// <summary>
        /// Any sender that is not a WofPodiumUserView is ignored.
        /// </summary>
        private void WofBadgeDetailFragment_Click(object sender, EventArgs e)
        {
            WofPodiumUserView userView = sender as WofPodiumUserView;
            if (userView != null)
            {
                OnUserClick(userView.ViewModel);
            }
        }

        /// <summary>
        /// Both the list route and the podium route end here. Only the user's Id is passed to
        /// ShowUserDetailCommand, and a null user does nothing.
        /// </summary>
        private void OnUserClick(WallOfFameDetailUserViewModel user)
        {
            if (user != null)
            {
                this.ViewModel.ShowUserDetailCommand.Execute(user.Id);
            }
        }

        private void InitTheme()
        {
            // Each badge theme color goes through GetWofThemeColor together with the matching
            // app-wide ThemeService color, then becomes an Android color.
            View.SetBackgroundColor(ViewModel.WofTheme.CardBackColor.GetWofThemeColor(ThemeService.Instance.ViewsBackgroundColor).ToAndroidColor());
            _title.SetTextColor(ViewModel.WofTheme.CardTextColor.GetWofThemeColor(ThemeService.Instance.ViewsForegroundColor).ToAndroidColor());
            _description.SetTextColor(ViewModel.WofTheme.CardTextColor.GetWofThemeColor(ThemeService.Instance.ViewsForegroundColor).ToAndroidColor());
            _participantsLabel.SetTextColor(ViewModel.WofTheme.CardTextColor.GetWofThemeColor(ThemeService.Instance.ViewsForegroundColor).ToAndroidColor());
            _noParticipantsLabel.SetTextColor(ViewModel.WofTheme.CardTextColor.GetWofThemeColor(ThemeService.Instance.ViewsForegroundColor).ToAndroidColor());

            // The resolved color strings are kept so both selectors get the same pair of colors.
            string textColor = ViewModel.WofTheme.CardTextColor.GetWofThemeColor(ThemeService.Instance.ViewsForegroundColor);
            string backgroundColor = ViewModel.WofTheme.CardBackColor.GetWofThemeColor(ThemeService.Instance.ViewsBackgroundColor);
            _audienceSelector.SetColors(textColor.ToAndroidColor(), backgroundColor.ToAndroidColor(), true);            
            _periodSelector.SetColors(textColor.ToAndroidColor(), backgroundColor.ToAndroidColor(), true);

            // Each flag marks whether a podium place belongs to the signed-in user, by comparing
            // Ids. Because of the null-conditional operators, an empty place compares equal when
            // the current user is also null.
            bool hasFirst = ViewModel.PodiumFirstUser?.Id == EltariaApp.Instance.CurrentUserProfile.User?.Id;
            bool hasSecond = ViewModel.PodiumSecondUser?.Id == EltariaApp.Instance.CurrentUserProfile.User?.Id;
            bool hasthird = ViewModel.PodiumThirdUser?.Id == EltariaApp.Instance.CurrentUserProfile.User?.Id;

            // Banner texts use PodiumRowTextColor, paired with the app's button text color instead
            // of the view foreground color.
            _banner.SetTextColor(ViewModel.WofTheme.PodiumRowTextColor.GetWofThemeColor(ThemeService.Instance.ButtonsTextColor).ToAndroidColor());
            _bannerUserName.SetTextColor(ViewModel.WofTheme.PodiumRowTextColor.GetWofThemeColor(ThemeService.Instance.ButtonsTextColor).ToAndroidColor());
            _bannerActionsLabel.SetTextColor(ViewModel.WofTheme.PodiumRowTextColor.GetWofThemeColor(ThemeService.Instance.ButtonsTextColor).ToAndroidColor());

            Color borderColor = ThemeHelper.GetWofPodiumBorderColor(ViewModel.WofTheme, true);

            // The banner container gets the podium background drawn with the border color from the
            // line above.
            ThemeHelper.FormatWofPodiumBackground(View.FindViewById<View>(Resource.Id.podium_banner_linearlayout), borderColor);

            // Each podium view receives the theme and whether it shows the signed-in user, so that
            // place can be styled differently.
            View.FindViewById<WofPodiumUserView>(Resource.Id.podium_first_user_view_detail).SetTheme(ViewModel.WofTheme, hasFirst);
            View.FindViewById<WofPodiumUserView>(Resource.Id.podium_second_user_view_detail).SetTheme(ViewModel.WofTheme, hasSecond);
            View.FindViewById<WofPodiumUserView>(Resource.Id.podium_third_user_view_detail).SetTheme(ViewModel.WofTheme, hasthird);
            // In light mode the top overlay uses MainBackOpacity and the users area uses the card
            // color at 75% alpha. In dark mode the overlay is left unchanged and the users area
            // becomes black at 25% alpha.
            if (!ThemeService.Instance.UseDarkMode)
            {
                View.FindViewById<View>(Resource.Id.wof_detail_first_overlay).SetBackgroundColor(ViewModel.WofTheme.MainBackOpacity.GetWofThemeColor().ToAndroidColor());
                View.FindViewById<View>(Resource.Id.wof_detail_users_backgroup).SetBackgroundColor(ImageHelper.AdjustAlpha(ViewModel.WofTheme.CardBackColor.GetWofThemeColor().ToAndroidColor(), 0.75f));
            }
            else
            {
                View.FindViewById<View>(Resource.Id.wof_detail_users_backgroup).SetBackgroundColor(Color.Black.AdjustAlpha(0.25f));
            }
        }

        /// <summary>
        /// The sheet opens only when both the period names and a current selection exist. The
        /// preselected row is the index in PeriodSelectorDatas whose GetValue equals the selected
        /// one's; FindIndex gives -1 when none matches.
        /// </summary>
        private void SelectorDurationClicked(object sender, EventArgs e)
        {
            if(ViewModel.PeriodSelectorDatasNames!=null && ViewModel.SelectedPeriodSelectorData!=null)
            {
                var bottomSheet = new BottomSheetListDialog(
                ViewModel.PeriodSelectorDatasNames, WofDurationOptionClicked,
                ViewModel.PeriodSelectorDatas.FindIndex(i => i.GetValue() == ViewModel.SelectedPeriodSelectorData.GetValue()));
                // Shown through the child fragment manager so the sheet belongs to this fragment.
                bottomSheet.Show(this.ChildFragmentManager, bottomSheet.Tag);
            }
        }
        /// <summary>
        /// Callback from the bottom sheet with the tapped row index; it is async void because the
        /// sheet calls it as a plain callback and waits for nothing.
        /// </summary>
        public async void WofDurationOptionClicked(int position)
        {
            // The selection is applied only when the item count is at least position; position
            // indexes PeriodSelectorDatas directly.
            if (ViewModel.PeriodSelectorDatas.Safe().Count() >= position)
            {
                ViewModel.SelectedPeriodSelectorData = ViewModel.PeriodSelectorDatas[position];
                if(ViewModel.SelectedPeriodSelectorData != null)
                {
                    // Reloads the wall-of-fame data for the newly selected period.
                    await ViewModel.UpdateWofDatasCommand.ExecuteAsync();
                }              
            }
        }

        /// <summary>
        /// Return the possible types of item
        /// </summary>
        /// <returns></returns>
        private IDictionary<int, StaticBindingSet> GetStaticBinding()
        {
            // Maps each recycler item layout id to the styling applied to that template.
            // Dictionary.Add throws on a duplicate key, so each layout can be registered only
            // once.
            var staticBindingSetDictionary = new Dictionary<int, StaticBindingSet>();

            GetUsersStaticBinding(staticBindingSetDictionary);
            GetUsersSeparatorStaticBinding(staticBindingSetDictionary);

            return staticBindingSetDictionary;
        }

        /// <summary>
        /// User rows: the rank uses title styling, the username and points are normal 14f with
        /// points in the app button color, and the row background is a tinted rounded drawable.
        /// </summary>
        private void GetUsersStaticBinding(Dictionary<int, StaticBindingSet> staticBindingSetDictionary)
        {
            var viewModelHolder = new StaticBindingSet();

            viewModelHolder.Bind<TextView>(Resource.Id.wof_user_rank_textview).Do(textView =>
            {
                textView.FormatViewTitle(14f);
            });

            viewModelHolder.Bind<TextView>(Resource.Id.wof_username_textview).Do(textView =>
            {
                textView.FormatViewText(TypefaceStyle.Normal, 14f);
            });

            viewModelHolder.Bind<TextView>(Resource.Id.wof_points_textview).Do(textView =>
            {
                textView.FormatViewText(TypefaceStyle.Normal, 14f);
                textView.SetTextColor(ThemeService.Instance.ButtonsColor.ToAndroidColor());
            });

            viewModelHolder.Bind<View>(Resource.Id.wof_user_backgroup).Do(view =>
            {
                // A drawable is fetched for each bound view, so tinting it sets the row's light
                // gray background.
                var drawable = view.Context.GetDrawable(Resource.Drawable.white_round);
                drawable.SetTint((int)ThemeService.Instance.ViewLightGrayColor.ToAndroidColor());
                view.Background = drawable;
            });

            staticBindingSetDictionary.Add(Resource.Layout.template_wof_rankings_users, viewModelHolder);
        }

        /// <summary>
        /// Separator rows reuse the rank and background styling of user rows but have no username
        /// or points to format.
        /// </summary>
        private void GetUsersSeparatorStaticBinding(Dictionary<int, StaticBindingSet> staticBindingSetDictionary)
        {
            var viewModelHolder = new StaticBindingSet();

            viewModelHolder.Bind<TextView>(Resource.Id.wof_user_rank_textview).Do(textView =>
            {
                textView.FormatViewTitle(14f);
            });

            viewModelHolder.Bind<View>(Resource.Id.wof_user_backgroup).Do(view =>
            {
                var drawable = view.Context.GetDrawable(Resource.Drawable.white_round);
                drawable.SetTint((int)ThemeService.Instance.ViewLightGrayColor.ToAndroidColor());
                view.Background = drawable;
            });

            staticBindingSetDictionary.Add(Resource.Layout.template_wof_rankings_users_separator, viewModelHolder);
        }
    }
}
