/*
 * Shows the detail of one competition match and, in code, only styles its labels and attaches
 * adapters to its three score lists. After the base creates the view, OnViewCreated applies fonts
 * and sizes to the team, score, date and description labels. It then gives the host, draw and
 * guest lists each its own StaticBindableRecyclerAdapter. Each adapter gets a map from a cell
 * layout id to a StaticBindingSet whose action formats the score label inside that cell.
 */
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Widget;
using Eltaria.DataObject.Competition;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Core.Messenging;
using Eltaria.Mobile.Core.Messenging.Menus;
using Eltaria.Mobile.Core.ViewModels.Competition;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Renlaro.Eltaria.Mobile.Droid.Views.Activities;
using Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Base;
using Xamarin.Essentials;
using System.Collections.Generic;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.DroidX.RecyclerView;
using Renlaro.Eltaria.Mobile.Droid.Helpers.Adapters.StaticBindableAdapter;
using Eltaria.Mobile.Core.ViewModels.Root;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.EmbeddedResources;
using Eltaria.Mobile.Core.Services.Theme;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Competition
{
    [MvxFragmentPresentation(typeof(RootViewModel), Resource.Id.content_frame, addToBackStack: true, Resource.Animation.transition_check_in, 2130771969, 2130771968, Resource.Animation.transition_check_out, popBackStackMode: MvxPopBackStack.OnFirstLevelNavigationBackPressed)]
    [Android.Runtime.Register("renlaro.eltaria.mobile.droid.views.fragments.competition.CompetitionMatchDetailFragment")]
    public class CompetitionMatchDetailFragment : FragmentBase<CompetitionMatchDetailViewModel>
    {
        protected override int FragmentId => Resource.Layout.fragment_competition_match_detail;

        protected override int SelectedMenuEntryId => Resource.Id.nav_menu_competition;

        protected override bool ShouldLockDrawerMenu => true;

        /// <summary>
        /// Puts a back arrow in the action bar through the host RootActivity; a host of any other
        /// type throws InvalidCastException.
        /// </summary>
        protected override void SetSupportActionLeftButton()
        {
            var rootActivity = (RootActivity)Activity;
            rootActivity.SetBackArrow();
        }

        /// <summary>
        /// Unlike the hub screen, this always uses the generic competition title, whatever the
        /// competition type.
        /// </summary>
        protected override void SetSupportActionBarTitle()
        {
            ((RootActivity)Activity).SetSupportActionBarTitle(MenuStrings.MenuEntryCompetition.ToFirstLetterUpperCase());
        }

        /// <summary>
        /// Runs after base.OnViewCreated, and every lookup uses the view passed in or the
        /// fragment's View. Each FindViewById result is passed on unchecked.
        /// </summary>
        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            AppLogger.Instance.TrackView(this);
            // Team names and the score are styled as titles at size 17; the date, description and
            // host score are styled as bold text at size 15.
            ThemeHelper.FormatViewTitle(view.FindViewById<TextView>(Resource.Id.competition_match_detail_match_host_name_label), 17);
            ThemeHelper.FormatViewTitle(view.FindViewById<TextView>(Resource.Id.competition_match_detail_match_guest_name_label), 17);
            ThemeHelper.FormatViewTitle(view.FindViewById<TextView>(Resource.Id.competition_match_detail_match_score_label), 17);
            ThemeHelper.FormatViewText(view.FindViewById<TextView>(Resource.Id.competition_match_detail_match_date_hour_time), TypefaceStyle.Bold, 15);
            ThemeHelper.FormatViewText(view.FindViewById<TextView>(Resource.Id.competition_match_detail_match_description), TypefaceStyle.Bold, 15);
            ThemeHelper.FormatViewText(view.FindViewById<TextView>(Resource.Id.competition_match_detail_match_description), TypefaceStyle.Bold, 15);
            ThemeHelper.FormatViewText(view.FindViewById<TextView>(Resource.Id.match_detail_host_score_label), TypefaceStyle.Bold, 15);

            // Each list gets its own adapter instance over the same binding context.
            // BindingContext is cast with as, so a context that is not an
            // IMvxAndroidBindingContext reaches the adapter as null.
            var staticBindableHostTeamonAdapter = new StaticBindableRecyclerAdapter(BindingContext as IMvxAndroidBindingContext, this.GetStaticSettingsBindingSet());
            var staticBindableDrawAdapter = new StaticBindableRecyclerAdapter(BindingContext as IMvxAndroidBindingContext, this.GetStaticSettingsBindingSetDraw());
            var staticBindableGuestTeamonAdapter = new StaticBindableRecyclerAdapter(BindingContext as IMvxAndroidBindingContext, this.GetStaticSettingsBindingSetTeam2());

            View.FindViewById<MvxRecyclerView>(Resource.Id.selected_match_detail_host_team_score_list_view).Adapter = staticBindableHostTeamonAdapter;
            View.FindViewById<MvxRecyclerView>(Resource.Id.selected_match_detail_draw_score_list_view).Adapter = staticBindableDrawAdapter;
            View.FindViewById<MvxRecyclerView>(Resource.Id.selected_match_detail_guest_team_score_list_view).Adapter = staticBindableGuestTeamonAdapter;
        }



        /// <summary>
        /// Keyed by cell layout id, the single entry maps cell_competition_match_score to a set
        /// that formats the cell's score label as normal text at size 13.
        /// </summary>
        private IDictionary<int, StaticBindingSet> GetStaticSettingsBindingSet()
        {
            var bindingDescriptionbySet = new Dictionary<int, StaticBindingSet>();
            var staticBindingSet = new StaticBindingSet();
            staticBindingSet.Bind<TextView>(Resource.Id.selected_match_detail_host_cell_score_label)
                .Do(textView =>
                {
                    ThemeHelper.FormatViewText(textView, TypefaceStyle.Normal, 13);
                });
            bindingDescriptionbySet.Add(Resource.Layout.cell_competition_match_score, staticBindingSet);
            return bindingDescriptionbySet;
        }

        /// <summary>
        /// Uses the same layout key, label id and size-13 formatting as the host set, so draw cells
        /// are styled like host cells.
        /// </summary>
        private IDictionary<int, StaticBindingSet> GetStaticSettingsBindingSetDraw()
        {
            var bindingDescriptionbySet = new Dictionary<int, StaticBindingSet>();
            var staticBindingSet = new StaticBindingSet();
            staticBindingSet.Bind<TextView>(Resource.Id.selected_match_detail_host_cell_score_label)
                .Do(textView =>
                {
                    ThemeHelper.FormatViewText(textView, TypefaceStyle.Normal, 13);

                });
            bindingDescriptionbySet.Add(Resource.Layout.cell_competition_match_score, staticBindingSet);
            return bindingDescriptionbySet;
        }

        /// <summary>
        /// The guest set also keys on cell_competition_match_score and formats the same label id
        /// the host set binds.
        /// </summary>
        private IDictionary<int, StaticBindingSet> GetStaticSettingsBindingSetTeam2()
        {
            var bindingDescriptionbySet = new Dictionary<int, StaticBindingSet>();
            var staticBindingSet = new StaticBindingSet();
            staticBindingSet.Bind<TextView>(Resource.Id.selected_match_detail_host_cell_score_label)
                .Do(textView =>
                {
                    ThemeHelper.FormatViewText(textView, TypefaceStyle.Normal, 13);
                });
            bindingDescriptionbySet.Add(Resource.Layout.cell_competition_match_score, staticBindingSet);
            return bindingDescriptionbySet;
        }
    }
}
