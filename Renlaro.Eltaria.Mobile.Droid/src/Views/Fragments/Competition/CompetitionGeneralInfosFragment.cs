/*
 * Shows a competition's general information as one page of a view pager, driven by an MvvmCross
 * view model. OnCreateView inflates the bound layout into _view and applies theme colors and
 * fonts. OnViewCreated then sets up the leaderboard recycler and decides whether the user's rank
 * block is shown. OnSelected and OnResume make the host activity's action bar show refresh and
 * info buttons, and OnOptionsItemSelected sends those menu taps to view model commands.
 */
using System.Collections.Generic;
using Android.App;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Renlaro.Eltaria.Mobile.Droid.Helpers.Adapters.StaticBindableAdapter;
using Renlaro.Eltaria.Mobile.Droid.ViewModels.Competition;
using MvvmCross.Binding.BindingContext;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Views.Fragments;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.Services.Theme;
using Google.Android.Material.AppBar;
using Renlaro.Eltaria.Mobile.Droid.Views.Activities;
using Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Base;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Competition
{
    /// <summary>
    /// The Register attribute fixes the Java class name of the Android callable wrapper, so layouts
    /// or code that refer to this fragment by its Java name must use exactly this string.
    /// </summary>
    [Register("renlaro.eltaria.mobile.droid.views.fragments.competition.CompetitionGeneralInfosFragment")]
    public class CompetitionGeneralInfosFragment : MvxFragment<CompetitionGeneralInfosViewModel>,IViewPagerFragment
    {
        /// <summary>
        /// Root view inflated in OnCreateView; SetCustomColors and InitLeaderboard look up children
        /// through it, so it is null until OnCreateView has run.
        /// </summary>
        private View _view;

		/// <summary>
		/// Tracks whether the pager currently shows this page; OnSelected sets it and OnDeselected
		/// clears it.
		/// </summary>
		public bool IsSelected { get; set; } = false;


		/// <summary>
		/// Called when the pager moves to this page; the cast to RootActivity throws
		/// InvalidCastException if the fragment is hosted by any other activity type.
		/// </summary>
		public void OnSelected()
		{
			IsSelected = true;
			if (Activity != null && IsSelected)
			{
				var comArgs = new EltariaActionBarBuilder()
					.ShowRefreshButton(true)
					.ShowInfoButton(true)
					.Build();

				((RootActivity)Activity).FormatEltariaMenu(comArgs);
			}
		}

		/// <summary>
		/// Applies the same action bar setup on every resume, without checking IsSelected, so the
		/// buttons come back after the fragment returns to the foreground.
		/// </summary>
		public override void OnResume()
		{
			base.OnResume();
			if (Activity != null)
			{
				var comArgs = new EltariaActionBarBuilder()
					.ShowRefreshButton(true)
					.ShowInfoButton(true)
					.Build();

				((RootActivity)Activity).FormatEltariaMenu(comArgs);
			}
		}

		/// <summary>
		/// Only clears the flag; the action bar keeps its current buttons until another page
		/// configures it.
		/// </summary>
		public void OnDeselected()
		{
			IsSelected = false;
		}

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
            AppLogger.Instance.TrackView(this);

            // Inflates through the MvvmCross binding context so bindings in the layout attach to
            // ViewModel; a null root means no parent layout params are applied, and the returned
            // view becomes the fragment's View.
            _view = this.BindingInflate(Resource.Layout.fragment_competition_general_infos, null);

            // Must follow the assignment of _view, which SetCustomColors dereferences.
            SetCustomColors();
            return _view;
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            if (view == null)
            {
                return;
            }

            // InitLeaderboard reads the View property, which is only set from OnCreateView's
            // return value, so this call belongs here rather than in OnCreateView.
            InitLeaderboard();
        }

      

        /// <summary>
        /// Colors the user rank block with ButtonsColor as background and ButtonsTextColor on its
        /// titles; the point count reverses the pair, with ButtonsColor text on a ButtonsTextColor
        /// fill. FindViewById results are used without null checks, so a missing id throws
        /// NullReferenceException.
        /// </summary>
        private void SetCustomColors()
        {
            _view.FindViewById<LinearLayout>(Resource.Id.user_rank).SetBackgroundColor(ThemeService.Instance.ButtonsColor.ToAndroidColor());

            var userRankPointCount = _view.FindViewById<TextView>(Resource.Id.user_rank_point);
            userRankPointCount.SetTextColor(ThemeService.Instance.ButtonsColor.ToAndroidColor());
            // The fill is recolored only when the background is a GradientDrawable; any other
            // drawable makes the cast yield null and the background is left unchanged.
            var userRankPointCountBackgrouind = userRankPointCount.Background as GradientDrawable;
            userRankPointCountBackgrouind?.SetColor(ThemeService.Instance.ButtonsTextColor.ToAndroidColor());


            var rank = _view.FindViewById<TextView>(Resource.Id.user_rank_title);
            rank.FormatViewText();
            rank.SetTextColor(ThemeService.Instance.ButtonsTextColor.ToAndroidColor());

            var points = _view.FindViewById<TextView>(Resource.Id.user_point_title);
            points.FormatViewText();
            points.SetTextColor(ThemeService.Instance.ButtonsTextColor.ToAndroidColor());

            var prognosis = _view.FindViewById<TextView>(Resource.Id.user_contribution_title);
            prognosis.FormatViewText();
            prognosis.SetTextColor(ThemeService.Instance.ButtonsTextColor.ToAndroidColor());

            var invitation = _view.FindViewById<TextView>(Resource.Id.user_invitation_title);
            invitation.FormatViewText();
            invitation.SetTextColor(ThemeService.Instance.ButtonsTextColor.ToAndroidColor());

            var rankPoint = _view.FindViewById<TextView>(Resource.Id.user_point_rank_title);
            rankPoint.FormatViewText();
            rankPoint.SetTextColor(ThemeService.Instance.ButtonsTextColor.ToAndroidColor());

            var contribution = _view.FindViewById<TextView>(Resource.Id.user_contribution_rank_title);
            contribution.FormatViewText();
            contribution.SetTextColor(ThemeService.Instance.ButtonsTextColor.ToAndroidColor());

            var invite = _view.FindViewById<TextView>(Resource.Id.user_invite_rank_title);
            // Unlike the other rank titles, this one gets an explicit bold style at size 12.
            invite.FormatViewText(TypefaceStyle.Bold, 12);
            invite.SetTextColor(ThemeService.Instance.ButtonsTextColor.ToAndroidColor());

            // The app bar and its collapsing toolbar share PostBackgroundColor so the header reads
            // as one surface.
            var appbarlayout = _view.FindViewById<AppBarLayout>(Resource.Id.appbarlayout);
            appbarlayout.SetBackgroundColor(ThemeService.Instance.PostBackgroundColor.ToAndroidColor());

            var collapsingToolbarLayout = _view.FindViewById<CollapsingToolbarLayout>(Resource.Id.toolbar_layout);
            collapsingToolbarLayout.SetBackgroundColor(ThemeService.Instance.PostBackgroundColor.ToAndroidColor());

            var doneTitle = _view.FindViewById<TextView>(Resource.Id.doneTextview);
            doneTitle.FormatViewText(TypefaceStyle.Bold, 15);

            var titleHeader = _view.FindViewById<TextView>(Resource.Id.Titleheader);
            titleHeader.FormatViewText(TypefaceStyle.Bold, 14);

            var rankHeader = _view.FindViewById<TextView>(Resource.Id.click_and_earn_rank);
            rankHeader.FormatViewText(TypefaceStyle.Bold, 14);

            var iconHeader = _view.FindViewById<TextView>(Resource.Id.iconHeader);
            iconHeader.FormatViewText(TypefaceStyle.Bold, 14);

            var infoHeader = _view.FindViewById<TextView>(Resource.Id.info_rule);
            infoHeader.FormatViewText(TypefaceStyle.Italic, 15);
        }

        private void InitLeaderboard()
        {

            var recyclerViewLeaderboard = View.FindViewById<MvxRecyclerView>(Resource.Id.fragment_competition_general_consignes_recyclerviewleaderboard);
            // The adapter receives the binding context and the layout-to-binding-set map built
            // below; the as cast passes null if the context is not an Android binding context.
            recyclerViewLeaderboard.Adapter = new StaticBindableRecyclerAdapter(BindingContext as IMvxAndroidBindingContext, GetStaticLeaderboardBindingSet());
            // The rank block is hidden only when both counts are zero; for example, PrognosisCount
            // 0 with Points 5 keeps it visible. CurrentUser is not null-checked here.
            if(ViewModel.CurrentUser.PrognosisCount == 0 && ViewModel.CurrentUser.Points == 0)
            {
                _view.FindViewById<LinearLayout>(Resource.Id.user_rank).Visibility = ViewStates.Gone;
            }
            else
            {
                _view.FindViewById<LinearLayout>(Resource.Id.user_rank).Visibility = ViewStates.Visible;
            }

        }

		/// <summary>
		/// Builds a map from item layout id to a StaticBindingSet whose actions run on views with
		/// the given ids inside that layout; only the partial_competition_info_rule layout gets an
		/// entry.
		/// </summary>
		private IDictionary<int, StaticBindingSet> GetStaticLeaderboardBindingSet()
		{
			var res = new Dictionary<int, StaticBindingSet>();
			var staticBindingSetElement_1 = new StaticBindingSet();

			// Five element views get ViewsForegroundAlternateColor as background, and four text
			// views get the default FormatViewText styling.
			staticBindingSetElement_1.Bind<View>(Resource.Id.partial_element5)
									 .Do((v) => 
									 {
                                         v.SetBackgroundColor(ThemeService.Instance.ViewsForegroundAlternateColor.ToAndroidColor());

                                     });

            staticBindingSetElement_1.Bind<View>(Resource.Id.partial_element6)
                                      .Do((v) =>
                                      {
                                          v.SetBackgroundColor(ThemeService.Instance.ViewsForegroundAlternateColor.ToAndroidColor());
                                      });

            staticBindingSetElement_1.Bind<View>(Resource.Id.partial_element1)
                                      .Do((v) =>
                                      {
                                          v.SetBackgroundColor(ThemeService.Instance.ViewsForegroundAlternateColor.ToAndroidColor());
                                      });

			staticBindingSetElement_1.Bind<View>(Resource.Id.partial_element2)
									.Do((v) =>
									{
                                        v.SetBackgroundColor(ThemeService.Instance.ViewsForegroundAlternateColor.ToAndroidColor());
                                    });

            staticBindingSetElement_1.Bind<View>(Resource.Id.partial_element3)
                                    .Do((v) =>
                                    {
                                        v.SetBackgroundColor(ThemeService.Instance.ViewsForegroundAlternateColor.ToAndroidColor());
                                    });

            staticBindingSetElement_1.Bind<TextView>(Resource.Id.partial_element11)
                                     .Do((TextView textView) =>
                                     {
                                         textView.FormatViewText();
                                     });

            staticBindingSetElement_1.Bind<TextView>(Resource.Id.partial_element13)
                                     .Do((TextView textView) =>
                                     {
                                         textView.FormatViewText();
                                     });

            staticBindingSetElement_1.Bind<TextView>(Resource.Id.partial_element12)
                                     .Do((TextView textView) =>
                                     {
                                         textView.FormatViewText();
                                     });

            staticBindingSetElement_1.Bind<TextView>(Resource.Id.partial_element14)
                                     .Do((TextView textView) =>
                                     {
                                         textView.FormatViewText();
                                     });

            // Dictionary.Add throws ArgumentException on a duplicate key, so each layout id may be
            // added only once.
            res.Add(Resource.Layout.partial_competition_info_rule, staticBindingSetElement_1);
			return res;
		}

		/// <summary>
		/// Only forwards to the base class; no extra cleanup happens here.
		/// </summary>
		public override void OnDestroy()
        {
            base.OnDestroy();
        }

        /// <summary>
        /// The two checks are independent ifs, and the method returns true for every item, so any
        /// menu item reaching this fragment is reported as handled.
        /// </summary>
        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            if (item.ItemId == Resource.Id.menuItem_Refresh)
            {
                // The command's task is not awaited, so the handler returns before the refresh
                // completes.
                ViewModel?.RefreshCommand.ExecuteAsync();
            }
            if (item.ItemId == Resource.Id.menuItem_CloseLabel)
            {
                ViewModel?.ShowInfosCommand.Execute();            
            }
            return true;
        }
    }
}
