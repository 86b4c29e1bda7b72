/*
 * Shows a competition's match groups in a sectioned list whose cards are styled from the theme,
 * and scrolls that list to the relevant match. On view creation the fragment inflates a bound
 * layout, gives the list a sectioned adapter plus a map from card layout id to per-view styling
 * actions, and hooks the current-match button. Shortly after the view exists it scrolls to the
 * match named by the parent navigation or, failing that, to a group that still holds an unfinished
 * match; the button repeats only that second lookup. As a view-pager page it tracks selection, and
 * only the selected page sets up the action bar with refresh and info buttons, whose menu items go
 * to the view model's commands. OnDestroyView unhooks the button and clears the adapter so pending
 * scroll callbacks stop.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using AndroidX.SwipeRefreshLayout.Widget;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Renlaro.Eltaria.Mobile.Droid.Helpers.Adapters.StaticBindableAdapter;
using Renlaro.Eltaria.Mobile.Droid.ViewModels.Competition;
using Renlaro.Eltaria.Mobile.Droid.Views.Activities;
using Renlaro.Eltaria.Mobile.Droid.Views.Controls.MvxSectionedRecyclerView;
using Renlaro.Eltaria.Mobile.Droid.Views.Controls.MvxSectionedRecyclerView.SectionedRecyclerAdapter;
using Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Base;
using Google.Android.Material.BottomSheet;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Views.Fragments;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.Services.Theme;
using Eltaria.Mobile.Core.ViewModels.Competition.SubViewModels;
using ConstraintLayout = AndroidX.ConstraintLayout;
using Context = Android.Content.Context;
using Uri = Android.Net.Uri;
using View = Android.Views.View;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Competition
{
	/// <summary>
	/// Gives the class a fixed Java class name so the Android runtime can create and restore this
	/// fragment by that name.
	/// </summary>
	[Register("renlaro.eltaria.mobile.droid.views.fragments.competition.CompetitionPronosticsFragment")]
	public class CompetitionPronosticsFragment : MvxFragment<CompetitionPronosticsViewModel>, IViewPagerFragment
	{
		/// <summary>
		/// Tapped to scroll back to a group with an unfinished match; set in OnCreateView and
		/// nulled in OnDestroyView.
		/// </summary>
		private TextView _currentMatchButton;
		/// <summary>
		/// The sectioned match list; the delayed scroll callbacks read it again when they run, so
		/// they see it as null or adapter-less once the view is destroyed.
		/// </summary>
		private MvxSectionedRecyclerView _matchGroups;
		/// <summary>
		/// Root of the inflated layout, kept so SetCustomColors can look views up after
		/// OnCreateView assigns it.
		/// </summary>
		private View _view;

		/// <summary>
		/// Resuming does not go through OnSelected, so the selected page rebuilds its action bar
		/// here as well; an unselected page leaves the bar to whichever page is selected.
		/// </summary>
		public override void OnResume()
		{
			base.OnResume();
			if (Activity is not null)
			{
				if (IsSelected)
				{
					// The cast assumes the host activity is a RootActivity, the same assumption
					// OnSelected makes.
					EltariaActionBar eltariaActionBar = new EltariaActionBarBuilder()
						.ShowRefreshButton(true)
						.ShowInfoButton()
						.Build();
					((RootActivity)Activity).FormatEltariaMenu(eltariaActionBar);
				}
			}
		}

		/// <summary>
		/// Set by the pager through OnSelected and OnDeselected; OnResume reads it to decide
		/// whether this page owns the action bar.
		/// </summary>
		public bool IsSelected { get; set; }
		/// <summary>
		/// Marks the page selected first, so a later OnResume also restores the bar, then formats
		/// the bar at once if the fragment is attached; when Activity is null only the flag
		/// changes.
		/// </summary>
		public void OnSelected()
		{
			IsSelected = true;
			if (Activity is not null)
			{
				EltariaActionBar eltariaActionBar = new EltariaActionBarBuilder()
					.ShowRefreshButton(true)
					.ShowInfoButton()
					.Build();
				((RootActivity)Activity).FormatEltariaMenu(eltariaActionBar);
			}
		}

		/// <summary>
		/// Only clears the flag; the action bar is left for the newly selected page to configure.
		/// </summary>
		public void OnDeselected()
		{
			IsSelected = false;
		}

		/// <summary>
		/// The adapter must receive every card layout's styling set here, before the list binds any
		/// rows, because the map is passed only through its constructor.
		/// </summary>
		public override View OnCreateView(
			LayoutInflater inflater,
			ViewGroup container,
			Bundle savedInstanceState)
		{
			base.OnCreateView(inflater, container, savedInstanceState);
			AppLogger.Instance.TrackView(this);

			// BindingInflate ties the layout's bindings to this fragment's binding context, which
			// is also handed to the adapter below.
			_view = this.BindingInflate(Resource.Layout.competition_pronostics_fragment, null);
			_currentMatchButton = _view.FindViewById<TextView>(Resource.Id.current_match_button);
			_matchGroups = _view.FindViewById<MvxSectionedRecyclerView>(Resource.Id.recyclerView);
			// Without the recycler view no adapter is created and the later scroll callbacks
			// return at their adapter check.
			if (_matchGroups != null)
				_matchGroups.Adapter = new MvxSectionedRecyclerAdapter((IMvxAndroidBindingContext)BindingContext, GetStaticBindingSet());
			// Unsubscribed in OnDestroyView, so each create/destroy cycle adds and removes exactly
			// one handler.
			_currentMatchButton.Click += CurrentMatchButtonOnClick;
			SetCustomColors();
			return _view;
		}

		/// <summary>
		/// Builds the map the adapter uses to style each card by its layout id: seven entries, one
		/// per card layout. Dictionary.Add throws on a repeated key, so every Add method must
		/// register a distinct layout id.
		/// </summary>
		private IDictionary<int, StaticBindingSet> GetStaticBindingSet()
		{
			Dictionary<int, StaticBindingSet> staticBindingSetDictionary = new Dictionary<int, StaticBindingSet>();
			AddMathGroupNotStartedStaticBindingSet(staticBindingSetDictionary);
			AddMathGroupInProgressStaticBindingSet(staticBindingSetDictionary);
			AddMatchGroupScoreInProgressStaticBindingSet(staticBindingSetDictionary);
			AddMatchGroupOverStaticBindingSet(staticBindingSetDictionary);
			AddMatchGroupScoreOverStaticBindingSet(staticBindingSetDictionary);

			AddMathGroupPronosticableStaticBindingSet(staticBindingSetDictionary);
			AddMathGroupScorePronosticableStaticBindingSet(staticBindingSetDictionary);
			
			return staticBindingSetDictionary;
		}

		/// <summary>
		/// Every binding lambda reads ThemeService.Instance when it runs, not when it is
		/// registered, so cards styled after a theme change take the current colours. Here the
		/// score cards get bold 13 scores, normal 15 team names and a tinted home icon.
		/// </summary>
		private void AddMathGroupScorePronosticableStaticBindingSet(Dictionary<int, StaticBindingSet> staticBindingSetDictionary)
		{
			StaticBindingSet staticBindingSet = new StaticBindingSet();
			staticBindingSet.Bind<ConstraintLayout.Widget.ConstraintLayout>(Resource.Id.backgroundView)
			   .Do(bg =>
				bg.SetBackgroundColor(ThemeService.Instance.PostBackgroundColor.ToAndroidColor()));
			staticBindingSet.Bind<TextView>(Resource.Id.teamAScoreTextView)
				.Do(textView =>
					ThemeHelper.FormatViewText(textView, TypefaceStyle.Bold, 13));
			staticBindingSet.Bind<TextView>(Resource.Id.matchStatusTextView)
			   .Do(textView =>
				ThemeHelper.FormatViewTitle(textView));
			staticBindingSet.Bind<TextView>(Resource.Id.teamBScoreTextView)
				.Do(textView =>
					ThemeHelper.FormatViewText(textView, TypefaceStyle.Bold, 13));
			staticBindingSet.Bind<ImageView>(Resource.Id.teamADomicileIconImageView)
				.Do(imV =>
					imV.SetColorFilter(ThemeService.Instance.ButtonsColor.ToAndroidColor()));
			staticBindingSet.Bind<ImageView>(Resource.Id.matchInformationImageView)
				.Do(imV =>
					imV.SetColorFilter(ThemeService.Instance.ViewsForegroundColor.ToAndroidColor()));
			staticBindingSet.Bind<TextView>(Resource.Id.teamATextView)
				.Do(textView =>
					ThemeHelper.FormatViewText(textView, TypefaceStyle.Normal, 15));
			staticBindingSet.Bind<TextView>(Resource.Id.teamBTextView)
				.Do(textView =>
					ThemeHelper.FormatViewText(textView, TypefaceStyle.Normal, 15));
			staticBindingSet.Bind<TextView>(Resource.Id.matchDateTextView)
				.Do(textView =>
					ThemeHelper.FormatViewText(textView, TypefaceStyle.Normal, 13));
			staticBindingSetDictionary.Add(Resource.Layout.pronostic_pronosticable_match_card__score__view_holder, staticBindingSet);
		}

		/// <summary>
		/// Registers styling for the pronosticable match card variant with a body; team A's image
		/// is tinted with the buttons colour and the information icon with the foreground colour.
		/// </summary>
		private void AddMathGroupPronosticableStaticBindingSet(Dictionary<int, StaticBindingSet> staticBindingSetDictionary)
		{
			StaticBindingSet staticBindingSet = new StaticBindingSet();
			staticBindingSet.Bind<ConstraintLayout.Widget.ConstraintLayout>(Resource.Id.backgroundView)
			   .Do(bg =>
				bg.SetBackgroundColor(ThemeService.Instance.PostBackgroundColor.ToAndroidColor()));
			staticBindingSet.Bind<TextView>(Resource.Id.leagueLabel)
					.Do(textView =>
						ThemeHelper.FormatViewText(textView, TypefaceStyle.Bold, 13));
			staticBindingSet.Bind<TextView>(Resource.Id.matchTitleTextView)
				.Do(textView =>
					ThemeHelper.FormatViewTitle(textView));
			staticBindingSet.Bind<TextView>(Resource.Id.teamBNameTextView)
					.Do(textView =>
						ThemeHelper.FormatViewText(textView, TypefaceStyle.Bold, 13));
			staticBindingSet.Bind<TextView>(Resource.Id.teamAName)
				.Do(textView =>
					ThemeHelper.FormatViewTitle(textView));
			staticBindingSet.Bind<TextView>(Resource.Id.matchDateTextView)
				.Do(textView =>
					ThemeHelper.FormatViewTitle(textView));
			staticBindingSet.Bind<TextView>(Resource.Id.matchStatusTextView)
				.Do(textView =>
					ThemeHelper.FormatViewTitle(textView));
			staticBindingSet.Bind<ImageView>(Resource.Id.teamAImageView)
				.Do(imV =>
					imV.SetColorFilter(ThemeService.Instance.ButtonsColor.ToAndroidColor()));
			staticBindingSet.Bind<ImageView>(Resource.Id.matchInformationImageView)
				.Do(imV =>
					imV.SetColorFilter(ThemeService.Instance.ViewsForegroundColor.ToAndroidColor()));
			staticBindingSet.Bind<TextView>(Resource.Id.locationLabel)
				.Do(textView =>
					ThemeHelper.FormatViewText(textView, TypefaceStyle.Normal, 15));
			staticBindingSetDictionary.Add(Resource.Layout.pronostic_pronosticable_match_card__pronostic_over_with_body__score__view_holder, staticBindingSet);
		}

		/// <summary>
		/// Not-started cards carry no team or score views in their set, only header, date, location
		/// and the information icon.
		/// </summary>
		private void AddMathGroupNotStartedStaticBindingSet(Dictionary<int, StaticBindingSet> staticBindingSetDictionary)
		{
			StaticBindingSet staticBindingSet = new StaticBindingSet();
			staticBindingSet.Bind<ConstraintLayout.Widget.ConstraintLayout>(Resource.Id.backgroundView)
			   .Do(bg =>
				bg.SetBackgroundColor(ThemeService.Instance.PostBackgroundColor.ToAndroidColor()));
			staticBindingSet.Bind<TextView>(Resource.Id.leagueLabel)
				.Do(textView =>
					ThemeHelper.FormatViewText(textView, TypefaceStyle.Bold, 13));
			staticBindingSet.Bind<TextView>(Resource.Id.matchTitleTextView)
				.Do(textView =>
					ThemeHelper.FormatViewTitle(textView));
			staticBindingSet.Bind<TextView>(Resource.Id.matchDateTextView)
					.Do(textView =>
						ThemeHelper.FormatViewText(textView, TypefaceStyle.Bold, 13));
			staticBindingSet.Bind<TextView>(Resource.Id.locationLabel)
				.Do(textView =>
					ThemeHelper.FormatViewText(textView, TypefaceStyle.Normal, 15));
			staticBindingSet.Bind<ImageView>(Resource.Id.matchInformationImageView)
				.Do(imV =>
					imV.SetColorFilter(ThemeService.Instance.ViewsForegroundColor.ToAndroidColor()));
			staticBindingSetDictionary.Add(Resource.Layout.pronostic_notstarted_match_card__pronostic_over_with_body__score__view_holder, staticBindingSet);
		}

		/// <summary>
		/// In-progress cards highlight the remaining time: it takes title formatting and then the
		/// buttons colour, and that order matters because the explicit colour set afterwards
		/// overrides whatever colour title formatting applied. The information icon uses the
		/// buttons colour here rather than the foreground colour.
		/// </summary>
		private void AddMathGroupInProgressStaticBindingSet(Dictionary<int, StaticBindingSet> staticBindingSetDictionary)
		{
			StaticBindingSet staticBindingSet = new StaticBindingSet();
			staticBindingSet.Bind<ConstraintLayout.Widget.ConstraintLayout>(Resource.Id.backgroundView)
			   .Do(bg =>
				bg.SetBackgroundColor(ThemeService.Instance.PostBackgroundColor.ToAndroidColor()));
			staticBindingSet.Bind<TextView>(Resource.Id.leagueLabel)
				.Do(textView =>
					ThemeHelper.FormatViewText(textView, TypefaceStyle.Bold, 13));
			staticBindingSet.Bind<TextView>(Resource.Id.matchRemainingTimeTextView)
				.Do(textView =>
				{
					ThemeHelper.FormatViewTitle(textView);
					textView.SetTextColor(ThemeService.Instance.ButtonsColor.ToAndroidColor());
				});
			staticBindingSet.Bind<TextView>(Resource.Id.matchTitleTextView)
					.Do(textView =>
						ThemeHelper.FormatViewText(textView, TypefaceStyle.Bold, 13));
			staticBindingSet.Bind<TextView>(Resource.Id.matchRemainingTimeLabel)
				.Do(textView =>
					ThemeHelper.FormatViewTitle(textView));
			staticBindingSet.Bind<TextView>(Resource.Id.matchDateTextView)
				.Do(textView =>
					ThemeHelper.FormatViewTitle(textView));
			staticBindingSet.Bind<TextView>(Resource.Id.matchStatusTextView)
				.Do(textView =>
					ThemeHelper.FormatViewTitle(textView));
			staticBindingSet.Bind<ImageView>(Resource.Id.matchInformationImageView)
				.Do(imV =>
					imV.SetColorFilter(ThemeService.Instance.ButtonsColor.ToAndroidColor()));
			staticBindingSet.Bind<TextView>(Resource.Id.locationLabel)
				.Do(textView =>
					ThemeHelper.FormatViewText(textView, TypefaceStyle.Bold, 15));
			staticBindingSetDictionary.Add(Resource.Layout.pronostic_inprogress_match_card__pronostic_over_with_body__score__view_holder, staticBindingSet);
		}

		/// <summary>
		/// In-progress score cards style the match title as a title and then recolour it with the
		/// buttons colour; again the SetTextColor call must follow FormatViewTitle to win.
		/// </summary>
		private void AddMatchGroupScoreInProgressStaticBindingSet(
			Dictionary<int, StaticBindingSet> staticBindingSetDictionary)
		{
			StaticBindingSet staticBindingSet = new StaticBindingSet();
			staticBindingSet.Bind<ConstraintLayout.Widget.ConstraintLayout>(Resource.Id.backgroundView)
			   .Do(bg =>
				bg.SetBackgroundColor(ThemeService.Instance.PostBackgroundColor.ToAndroidColor()));
			staticBindingSet.Bind<TextView>(Resource.Id.leagueLabel)
				.Do(textView =>
					ThemeHelper.FormatViewText(textView, TypefaceStyle.Bold, 13));
			staticBindingSet.Bind<TextView>(Resource.Id.matchTitleTextView)
				.Do(textView =>
				{
					ThemeHelper.FormatViewTitle(textView);
					textView.SetTextColor(ThemeService.Instance.ButtonsColor.ToAndroidColor());
				});
			staticBindingSet.Bind<TextView>(Resource.Id.teamBNameTextView)
					.Do(textView =>
						ThemeHelper.FormatViewText(textView, TypefaceStyle.Bold, 13));
			staticBindingSet.Bind<ImageView>(Resource.Id.teamAImageView)
				.Do(imV =>
					imV.SetColorFilter(ThemeService.Instance.ButtonsColor.ToAndroidColor()));
			staticBindingSet.Bind<TextView>(Resource.Id.teamAName)
				.Do(textView =>
					ThemeHelper.FormatViewText(textView, TypefaceStyle.Normal, 15));
			staticBindingSetDictionary.Add(Resource.Layout.pronostic_card__pronostic_in_progress_with_body_display_score__view_holder, staticBindingSet);
		}

		/// <summary>
		/// Finished match-info cards add date, location and status titles to the header and team
		/// bindings shared with the in-progress score card.
		/// </summary>
		private void AddMatchGroupOverStaticBindingSet(
			Dictionary<int, StaticBindingSet> staticBindingSetDictionary)
		{
			StaticBindingSet staticBindingSet = new StaticBindingSet();
			staticBindingSet.Bind<ConstraintLayout.Widget.ConstraintLayout>(Resource.Id.backgroundView)
			   .Do(bg =>
				bg.SetBackgroundColor(ThemeService.Instance.PostBackgroundColor.ToAndroidColor()));
			staticBindingSet.Bind<TextView>(Resource.Id.leagueLabel)
				.Do(textView =>
					ThemeHelper.FormatViewText(textView, TypefaceStyle.Bold, 13));
			staticBindingSet.Bind<TextView>(Resource.Id.matchTitleTextView)
				.Do(textView =>
				{
					ThemeHelper.FormatViewTitle(textView);
					textView.SetTextColor(ThemeService.Instance.ButtonsColor.ToAndroidColor());
				});
			staticBindingSet.Bind<TextView>(Resource.Id.teamBNameTextView)
					.Do(textView =>
						ThemeHelper.FormatViewText(textView, TypefaceStyle.Bold, 13));
			staticBindingSet.Bind<TextView>(Resource.Id.matchDateTextView)
				.Do(textView =>
					ThemeHelper.FormatViewTitle(textView));
			staticBindingSet.Bind<TextView>(Resource.Id.locationLabel)
				.Do(textView =>
					ThemeHelper.FormatViewTitle(textView));
			staticBindingSet.Bind<TextView>(Resource.Id.matchStatusTextView)
				.Do(textView =>
					ThemeHelper.FormatViewTitle(textView));
			staticBindingSet.Bind<ImageView>(Resource.Id.teamAImageView)
				.Do(imV =>
					imV.SetColorFilter(ThemeService.Instance.ButtonsColor.ToAndroidColor()));
			staticBindingSet.Bind<ImageView>(Resource.Id.matchInformationImageView)
				.Do(imV =>
					imV.SetColorFilter(ThemeService.Instance.ViewsForegroundColor.ToAndroidColor()));
			staticBindingSet.Bind<TextView>(Resource.Id.teamAName)
				.Do(textView =>
					ThemeHelper.FormatViewText(textView, TypefaceStyle.Normal, 15));
			staticBindingSetDictionary.Add(Resource.Layout.pronostic_card__pronostic_over_with_body__match_info__view_holder, staticBindingSet);
		}

		/// <summary>
		/// Finished score cards also style teamANameOverLabel and use the home icon instead of team
		/// A's image; the location label is normal 13 here, unlike the 15 used elsewhere.
		/// </summary>
		private void AddMatchGroupScoreOverStaticBindingSet(
			Dictionary<int, StaticBindingSet> staticBindingSetDictionary)
		{
			StaticBindingSet staticBindingSet = new StaticBindingSet();
			staticBindingSet.Bind<ConstraintLayout.Widget.ConstraintLayout>(Resource.Id.backgroundView)
			   .Do(bg =>
				bg.SetBackgroundColor(ThemeService.Instance.PostBackgroundColor.ToAndroidColor()));
			staticBindingSet.Bind<TextView>(Resource.Id.leagueLabel)
				.Do(textView =>
					ThemeHelper.FormatViewText(textView, TypefaceStyle.Bold, 13));
			staticBindingSet.Bind<TextView>(Resource.Id.matchTitleTextView)
				.Do(textView =>
				{
					ThemeHelper.FormatViewTitle(textView);
					textView.SetTextColor(ThemeService.Instance.ButtonsColor.ToAndroidColor());
				});
			staticBindingSet.Bind<TextView>(Resource.Id.teamBNameTextView)
					.Do(textView =>
						ThemeHelper.FormatViewText(textView, TypefaceStyle.Bold, 13));
			staticBindingSet.Bind<ImageView>(Resource.Id.teamADomicileIconImageView)
				.Do(imV =>
					imV.SetColorFilter(ThemeService.Instance.ButtonsColor.ToAndroidColor()));
			staticBindingSet.Bind<ImageView>(Resource.Id.matchInformationImageView)
				.Do(imV =>
					imV.SetColorFilter(ThemeService.Instance.ViewsForegroundColor.ToAndroidColor()));
			staticBindingSet.Bind<TextView>(Resource.Id.teamAName)
				.Do(textView =>
					ThemeHelper.FormatViewText(textView, TypefaceStyle.Normal, 15));
			staticBindingSet.Bind<TextView>(Resource.Id.teamANameOverLabel)
				.Do(textView =>
					ThemeHelper.FormatViewText(textView, TypefaceStyle.Normal, 15));
			staticBindingSet.Bind<TextView>(Resource.Id.locationLabel)
				.Do(textView =>
					ThemeHelper.FormatViewText(textView, TypefaceStyle.Normal, 13));
			staticBindingSetDictionary.Add(Resource.Layout.pronostic_card__pronostic_over_with_body__score__view_holder, staticBindingSet);
		}

		/// <summary>
		/// Relies on _view being set, so it may only run after OnCreateView has inflated the
		/// layout.
		/// </summary>
		private void SetCustomColors()
		{
			var backgroundLayout = _view.FindViewById<TextView>(Resource.Id.current_match_button);
			backgroundLayout.SetBackgroundColor(ThemeService.Instance.PrimaryBackgroundColor.ToAndroidColor());
		}

		public override void OnViewCreated(View view, Bundle savedInstanceState)
		{
			base.OnViewCreated(view, savedInstanceState);
			if (view == null)
				return;
            // Runs 10 ms later on the list's message queue, which lets the bound items reach the
            // adapter before positions are looked up; by then the fragment may be detached or its
            // view destroyed, hence the checks inside.
            _matchGroups.PostDelayed(() =>
			{
				if (Context is null) return;
				var smoothScroller = new SmoothScroller(Context);

				// Null when ViewModel is null; then only the unfinished-group fallback below is
				// tried.
				var matchId = ViewModel?.Nav.Parent.Nav.MatchId;
				// The lookups below exist only on the sectioned adapter. This also returns when
				// OnDestroyView has already cleared the list and its adapter.
				if (_matchGroups?.Adapter is not MvxSectionedRecyclerAdapter sectionAdapter) return;
				// A specific match wins: with a non-empty MatchId found at, say, adapter position
				// 12, the list scrolls so row 12 sits at the top and the group lookup is skipped.
				// Guid.Empty is treated as no match requested.
				if (matchId is { } id  && id != Guid.Empty &&
				    sectionAdapter.TryGetItemPosition(
					    o => o is MatchPrognosisViewModel m && m.MatchId == id, out var position))
				{
					smoothScroller.TargetPosition = position;
					_matchGroups.GetLayoutManager()?.StartSmoothScroll(smoothScroller);
					return;
                }

				// Fallback: a group qualifies when FirstOrDefault finds a match with MatchEnded
				// false, so a group whose matches have all ended, or which has none, is passed
				// over. If no group qualifies nothing scrolls.
				if (sectionAdapter.TryGetSectionPosition(
					    o => o is MatchGroupViewModel m
					         && m.Matchs.Safe().FirstOrDefault(m => !m.MatchEnded) is not null,
					    out var index))
				{
					smoothScroller.TargetPosition = index;
					_matchGroups.GetLayoutManager()?.StartSmoothScroll(smoothScroller);
					return;
				}
			}, 10);
		}

		/// <summary>
		/// Clearing the adapter and the field makes the delayed callbacks in OnViewCreated and the
		/// click handler return at their adapter check instead of touching a dead view.
		/// </summary>
		public override void OnDestroyView()
		{
			base.OnDestroyView();
			_currentMatchButton.Click -= CurrentMatchButtonOnClick;
            _currentMatchButton = null;
            _matchGroups.Adapter = null;
			_matchGroups = null;
		}

		/// <summary>
		/// Repeats only the group fallback from OnViewCreated, ignoring any MatchId from
		/// navigation, so the button always returns to a group that still has an unfinished match.
		/// </summary>
		private void CurrentMatchButtonOnClick(object sender, EventArgs eventArgs)
		{
			_matchGroups.PostDelayed(() =>
			{
				if (Context is null) return;
				var smoothScroller = new SmoothScroller(Context);

				if (_matchGroups?.Adapter is not MvxSectionedRecyclerAdapter sectionAdapter) return;

				if (sectionAdapter.TryGetSectionPosition(
					    o => o is MatchGroupViewModel m
					         && m.Matchs.Safe().FirstOrDefault(m => !m.MatchEnded) is not null,
					    out var index))
				{
					smoothScroller.TargetPosition = index;
					_matchGroups.GetLayoutManager()?.StartSmoothScroll(smoothScroller);
					return;
				}
			}, 10);
		}

		/// <summary>
		/// Returning true marks every menu item as handled, including ones matching neither id, so
		/// no other handler receives them.
		/// </summary>
		public override bool OnOptionsItemSelected(IMenuItem item)
		{
			if (item.ItemId == Resource.Id.menuItem_Refresh)
			{
				// The returned task is not awaited, so this method returns before the refresh
				// finishes.
				ViewModel.RefreshCommand.ExecuteAsync();
			}
			if (item.ItemId == Resource.Id.menuItem_CloseLabel)
			{
				ViewModel?.ShowInfosCommand.Execute();
			}
			
			return true;
		}
		
		/// <summary>
		/// Used for both programmatic scrolls so the target row is aligned rather than just brought
		/// into view.
		/// </summary>
		private class SmoothScroller : LinearSmoothScroller
		{
			/// <summary>
			/// -1 is LinearSmoothScroller's snap-to-start value, so the target row ends at the top
			/// edge of the list.
			/// </summary>
			protected override int VerticalSnapPreference =>	-1;
			/// <summary>
			/// Lets the Android runtime wrap an existing Java instance of this scroller.
			/// </summary>
			protected SmoothScroller(nint javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
			{
			}

			public SmoothScroller(Context context) : base(context)
			{
			}
		}
	}
}
