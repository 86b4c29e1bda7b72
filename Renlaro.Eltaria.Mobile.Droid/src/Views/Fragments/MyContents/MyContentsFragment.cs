/*
 * Shows the current user's own posts in the root activity's content frame and connects the Android
 * views to a MyContentsViewModel. OnViewCreated styles the layout, attaches a swipe-to-delete
 * helper, and sets a sectioned adapter whose per-row styling comes from static binding sets keyed
 * by item layout id. OnStart draws any upload progress held by UgcService and rebuilds the action
 * bar. OnResume attaches a load-more scroll listener and a back-to-top click handler, and OnStop
 * removes both. The facets menu button follows the view model's ShowFacetsButton, both on start
 * and whenever that property changes while the fragment is visible.
 */
namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments.MyContents
{
	using System.Collections.Generic;
	using System.ComponentModel;
	using AndroidX.ConstraintLayout.Widget;
	using AndroidX.Core.Graphics.Drawable;
	using AndroidX.RecyclerView.Widget;
	using Android.Content;
	using Android.Graphics;
	using Android.OS;
	using Android.Views;
	using Android.Widget;
	using Base;
	using MvvmCross.Binding.Extensions;
	using MvvmCross.Platforms.Android.Binding.BindingContext;
	using MvvmCross.Platforms.Android.Binding.Views;
	using MvvmCross.Platforms.Android.Presenters.Attributes;
	using Google.Android.Material.FloatingActionButton;
	using MvvmCross.DroidX.RecyclerView;
	using Renlaro.Eltaria.Mobile.Droid.Helpers;
	using StaticBindableAdapter = Renlaro.Eltaria.Mobile.Droid.Helpers.Adapters.StaticBindableAdapter;
	using global::Eltaria.DataObject.Post;
	using global::Eltaria.Mobile.Common;
	using global::Eltaria.Mobile.Common.Services;
	using MvvmCross.Plugin.Messenger;
	using global::Eltaria.Mobile.Core.Messenging;
	using global::Eltaria.Mobile.Core.Messenging.Menus;
	using global::Eltaria.Mobile.Core.Services.Theme;
	using global::Eltaria.Mobile.Core.Services.Ugc;
	using global::Eltaria.Mobile.Core.ViewModels.Root;
	using global::Eltaria.Mobile.Core.ViewModels.Ugc.MyContents;
	using Eltaria.Mobile.Droid.Extensions;
	using Eltaria.Mobile.Droid.Views.Controls.MvxSectionedRecyclerView;
	using Eltaria.Mobile.Droid.Views.Controls.MvxSectionedRecyclerView.Helpers;
	using Eltaria.Mobile.Droid.Views.Controls.MvxSectionedRecyclerView.SectionedRecyclerAdapter;
	using global::Eltaria.Mobile.EmbeddedResources;
	using Views.Activities;

	/// <summary>
	/// Places the fragment in content_frame under RootViewModel's activity, with the boolean asking
	/// for a back-stack entry and the listed animations used for enter, exit and pop transitions.
	/// </summary>
	[MvxFragmentPresentation(typeof(RootViewModel),
		Resource.Id.content_frame,
		true,
		enterAnimation: Resource.Animation.mtrl_bottom_sheet_slide_in,
		exitAnimation: Resource.Animation.abc_fade_out,
		popEnterAnimation: Resource.Animation.abc_fade_in,
		popExitAnimation: 2130772013)]
	public class MyContentsFragment: FragmentBase<MyContentsViewModel>
	{
		/// <summary>
		/// A new listener is created on each OnResume, and the previous one is removed first so at
		/// most one stays attached to the list.
		/// </summary>
		MvxSectionedRecyclerViewLoadMoreOnScrollListener _scrollListener;

		public MyContentsFragment()
		{
		}

		/// <summary>
		/// Set in InitLayout and released in OnDestroyView, which also removes the click handler
		/// added here.
		/// </summary>
		private FloatingActionButton _fab;

		/// <summary>
		/// Root view returned by the base inflation, kept so OnCreateView can hand back the same
		/// instance.
		/// </summary>
		private View _view;

		protected override int FragmentId => Resource.Layout.fragment_my_contents;

		protected override int SelectedMenuEntryId => Resource.Id.menu_social;

		protected override bool ShouldLockDrawerMenu => true;

		protected override int SwipeRefreshId => Resource.Id.SwipeRefreshLayout;

		protected override void SetSupportActionLeftButton() {

			((RootActivity)Activity).SetBackArrow();
		}

		/// <summary>
		/// With no activity the press is reported as unhandled. Otherwise first-level back
		/// navigation runs, the side navigation menu is toggled open through the messenger, and
		/// true marks the press as consumed.
		/// </summary>
		public override bool OnBackPressed()
		{
			if (Activity == null)
			{
				return false;
			}

			((RootActivity)Activity).FirstLevelNavigationBackPressed();

			EltariaMvxMessenger.Instance.Publish(new ToggleSideNavigationMenu(this, true));

			return true;
		}
 

		protected override void SetSupportActionBarTitle() {

			((RootActivity)Activity).SetSupportActionBarTitle("");
		}

		/// <summary>
		/// Null-safe variant: the facets button is shown only when a view model exists and its
		/// ShowFacetsButton is true.
		/// </summary>
		public void ConfigureOptionsMenu()
		{
			EltariaActionBar eltariaActionBar = new EltariaActionBarBuilder()
				.ShowFacetsButton(ViewModel != null && ViewModel.ShowFacetsButton)
				.Build();

			((RootActivity)Activity).FormatEltariaMenu(eltariaActionBar);
		}

		/// <summary>
		/// Every menu item reports itself as consumed, but only the facets item has an effect,
		/// toggling the view model's facets menu.
		/// </summary>
		public override bool OnOptionsItemSelected(IMenuItem item)
		{
			if (item.ItemId != Resource.Id.menuItem_Facets)
			{
				return true;
			}

			ViewModel.ToggleFacetsMenu();
			return true;

		}

		public override void OnViewModelSet()
		{
			// Subscribing here lets the action bar track ShowFacetsButton changes made by the view
			// model after binding.
			base.ViewModel.PropertyChanged += ViewModelOnPropertyChanged;
		}

		/// <summary>
		/// Ignores every property except ShowFacetsButton, and rebuilds the action bar only while
		/// the fragment is visible. Both branches build the same bar and differ only in the facets
		/// flag.
		/// </summary>
		private void ViewModelOnPropertyChanged(object sender, PropertyChangedEventArgs propertyChangedEventArgs)
		{
			if (propertyChangedEventArgs.PropertyName != nameof(MyContentsViewModel.ShowFacetsButton))
			{
				return;
			}

			if (IsVisible)
			{
				if (ViewModel.ShowFacetsButton)
				{
					EltariaActionBar eltariaActionBar = new EltariaActionBarBuilder()
						.ShowFacetsButton(true)
						.Build();

					((RootActivity)Activity).FormatEltariaMenu(eltariaActionBar);
				}
				else
				{
					EltariaActionBar eltariaActionBar = new EltariaActionBarBuilder()
						.ShowFacetsButton(false)
						.Build();

					((RootActivity)Activity).FormatEltariaMenu(eltariaActionBar);
				}
			}
		}

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState) {

			_view = base.OnCreateView(inflater, container, savedInstanceState);

			AppLogger.Instance.TrackView(this);

			return _view;
		}

		public override void OnViewCreated(View view, Bundle savedInstanceState) {

			base.OnViewCreated(view, savedInstanceState);

			// Without a view there is nothing to find or style, so layout setup is skipped.
			if (view == null) {

				return;
			}

			InitLayout(view);
		}

		public override void OnDestroyView() {

			base.OnDestroyView();

			// The handler is detached before the button wrapper is disposed, and the field is
			// cleared so the disposed button is no longer referenced.
			_fab.Click -= FabOnClick;
			_fab.Dispose();
			_fab = null;
		}

		void InitLayout(View view)
		{

			_fab = view.FindViewById<FloatingActionButton>(Resource.Id.robotFab);

			// Users who cannot submit content get an Invisible button, which keeps its layout
			// space, rather than Gone. The click handler is attached in both cases.
			if (EltariaApp.Instance.CurrentUserProfile.CanSubmitContent) {

				_fab.Visibility = ViewStates.Visible;
			} else {

				_fab.Visibility = ViewStates.Invisible;
			}
			_fab.Click += FabOnClick;
			_fab.FormatFab();

			var recyclerView = view.FindViewById<RecyclerView>(Resource.Id.recyclerView);
			// Swipe buttons are keyed by swipe direction: a left swipe shows the delete button, and
			// only items in DRAFT or NEED_REFORMULATING state can be swiped.
			new ItemTouchHelper(new MvxSectionedRecyclerViewItemTouchHelper<MyContentItemViewModel>(Context, recyclerView, new Dictionary<int, List<UnderlyingButton<MyContentItemViewModel>>>
			{
				{
					ItemTouchHelper.Left, new List<UnderlyingButton<MyContentItemViewModel>>
					{
						new UnderlyingButton<MyContentItemViewModel>(MyContent.TxtDeleteBtn, Resource.Color.warning,
							DeleteButtonClicked)
							.SetSwipeableCondition(item => item.State == PostSocStateSdo.draft ||
							                               item.State == PostSocStateSdo.NEED_REFORMULATING)
					}
				}
			})).AttachToRecyclerView(recyclerView);

			view.FindViewById<TextView>(Resource.Id.notificationTextView)
				.FormatViewText(TypefaceStyle.Italic, 15);

			view.FindViewById<View>(Resource.Id.separator)
				.SetBackgroundColor(ThemeService.Instance.ViewsBackgroundColor.ToAndroidColor());

			view.FindViewById<TextView>(Resource.Id.archivingTextView)
				.FormatViewText(TypefaceStyle.Normal, 15);

			view.FindViewById<ImageView>(Resource.Id.btnTop).SetColorFilter(
				ThemeService.Instance.GoUpIconColor.ToAndroidColor(), PorterDuff.Mode.SrcIn);

			view.FindViewById<ConstraintLayout>(Resource.Id.progressLayout)
				.SetBackgroundColor(ThemeService.Instance.ViewsBackgroundColor.ToAndroidColor());

			// The adapter receives the binding context and the layout-id-to-styling map, so rows
			// of each listed layout are styled by the matching set.
			view.FindViewById<MvxSectionedRecyclerView>(Resource.Id.recyclerView).Adapter = new MvxSectionedRecyclerAdapter(BindingContext as IMvxAndroidBindingContext, GetStaticBindingSet());

			// Tints the upload progress bar with the theme color. The cast turns the Android color
			// into the int form SetTint takes.
			DrawableCompat.SetTint(view.FindViewById<ProgressBar>(Resource.Id.progressBarUploadUgc).ProgressDrawable,
				(int) ThemeService.Instance.ProgressBarColor.ToAndroidColor()
				);
		}

		void FabOnClick(object sender, System.EventArgs eventArgs)
		{
			// A click that arrives before the view model is set does nothing.
			if (ViewModel == null)
			{
				return;
			}

			ViewModel.ShowUgcChooserCommand.Execute();
		}

		/// <summary>
		/// Collects one styling set per row layout: section header, usc content, idea and facebook
		/// items. Dictionary.Add throws on a repeated key, so each layout id may be registered only
		/// once.
		/// </summary>
		IDictionary<int, StaticBindableAdapter.StaticBindingSet> GetStaticBindingSet()
		{
			var staticBindingSetDictionary = new Dictionary<int, StaticBindableAdapter.StaticBindingSet>();

			AddHeaderStaticBindingSet(staticBindingSetDictionary);
			AddUscStaticBindingSet(staticBindingSetDictionary);
			AddIdeaStaticBindingSet(staticBindingSetDictionary);
			AddFacebookStaticBindingSet(staticBindingSetDictionary);

			return staticBindingSetDictionary;
		}

		/// <summary>
		/// Section header rows get the shared list section title format on their title text view.
		/// </summary>
		void AddHeaderStaticBindingSet(Dictionary<int, StaticBindableAdapter.StaticBindingSet> staticBindingSetDictionary)
		{
			var headerBindingSet = new StaticBindableAdapter.StaticBindingSet();

			headerBindingSet.Bind<TextView>(Resource.Id.sectionTitleTextView)
				.Do(textView =>
				{
					textView.FormatListSectionTitle();
				})
				;

			staticBindingSetDictionary.Add(Resource.Layout.item_section_header_my_content, headerBindingSet);
		}

		/// <summary>
		/// For usc content rows, one text view becomes bold size 15, the publish date becomes
		/// normal size 15, and one view takes the theme's list separator color.
		/// </summary>
		void AddUscStaticBindingSet(Dictionary<int, StaticBindableAdapter.StaticBindingSet> staticBindingSetDictionary)
		{
			var staticBindingSet = new StaticBindableAdapter.StaticBindingSet();

			staticBindingSet.Bind<TextView>(2131232399)
				.Do(textView =>
				{
					textView.FormatViewText(TypefaceStyle.Bold, 15);
				})
				;

			staticBindingSet.Bind<TextView>(Resource.Id.publishDateTextView)
				.Do(textView =>
				{
					textView.FormatViewText(TypefaceStyle.Normal, 15);
				})
				;

			staticBindingSet.Bind<View>(2131232393)
				.Do(textView =>
				{
					textView.SetBackgroundColor(ThemeService.Instance.ListSeparatorColor.ToAndroidColor());
				})
				;

			staticBindingSetDictionary.Add(Resource.Layout.item_usc_content, staticBindingSet);
		}

		/// <summary>
		/// For idea rows, one text view becomes normal size 15 and one view takes the list
		/// separator color.
		/// </summary>
		void AddIdeaStaticBindingSet(Dictionary<int, StaticBindableAdapter.StaticBindingSet> staticBindingSetDictionary)
		{
			var staticBindingSet = new StaticBindableAdapter.StaticBindingSet();

			staticBindingSet.Bind<TextView>(2131232382)
				.Do(textView =>
				{
					textView.FormatViewText(TypefaceStyle.Normal, 15);
				});

			staticBindingSet.Bind<View>(2131232379)
				.Do(textView =>
				{
					textView.SetBackgroundColor(ThemeService.Instance.ListSeparatorColor.ToAndroidColor());
				});

			staticBindingSetDictionary.Add(Resource.Layout.item_idea, staticBindingSet);
		}

		/// <summary>
		/// For facebook rows, the same pattern applies: one normal size 15 text view and one view
		/// painted with the list separator color.
		/// </summary>
		void AddFacebookStaticBindingSet(Dictionary<int, StaticBindableAdapter.StaticBindingSet> staticBindingSetDictionary)
		{
			var staticBindingSet = new StaticBindableAdapter.StaticBindingSet();

			staticBindingSet.Bind<TextView>(2131232390)
				.Do(textView =>
				{
					textView.FormatViewText(TypefaceStyle.Normal, 15);
				});

			staticBindingSet.Bind<View>(2131232386)
				.Do(textView =>
				{
					textView.SetBackgroundColor(ThemeService.Instance.ListSeparatorColor.ToAndroidColor());
				});

			staticBindingSetDictionary.Add(Resource.Layout.item_usc_fb, staticBindingSet);
		}

		public override void OnStart()
		{
			base.OnStart();

			// Reads the upload state shared through UgcService, so an upload started elsewhere
			// shows its progress when this screen starts.
			var uploadProgressViewModel = UgcService.Instance.UploadProgressViewModel;
			UpdateProgress(uploadProgressViewModel);

			// Without a view model the action bar is left unchanged. Otherwise it is rebuilt with
			// the facets flag as it stands now.
			if (ViewModel != null)
			{
				if (ViewModel.ShowFacetsButton)
				{
					EltariaActionBar eltariaActionBar = new EltariaActionBarBuilder()
						.ShowFacetsButton(true)
						.Build();

					((RootActivity)Activity).FormatEltariaMenu(eltariaActionBar);
				}
				else
				{
					EltariaActionBar eltariaActionBar = new EltariaActionBarBuilder()
						.ShowFacetsButton(false)
						.Build();

					((RootActivity)Activity).FormatEltariaMenu(eltariaActionBar);
				}
			}
		}

		public override void OnResume()
		{
			var recyclerView = (RecyclerView)View.FindViewById<MvxRecyclerView>(Resource.Id.recyclerView);
			var btnTop = View.FindViewById<FrameLayout>(Resource.Id.btnTopFrame);

			// Removing before adding keeps exactly one subscription when OnResume runs again
			// without OnStop in between.
			btnTop.Click -= BackToTopButtonClicked;
			btnTop.Click += BackToTopButtonClicked;

			if (_scrollListener != null)
			{
				recyclerView?.RemoveOnScrollListener(_scrollListener);
			}

			// Scrolling near the end runs LoadNextPostsCommand to fetch the next page. The
			// back-to-top frame is handed to the listener as well.
			_scrollListener = new MvxSectionedRecyclerViewLoadMoreOnScrollListener(
				async () => await ViewModel.LoadNextPostsCommand.ExecuteAsync(), btnTop);

			recyclerView?.AddOnScrollListener(_scrollListener);
			base.OnResume();
		}

		/// <summary>
		/// Mirrors OnResume by detaching the click handler and the scroll listener before the base
		/// stop runs.
		/// </summary>
		public override void OnStop()
		{
			var recyclerView = (RecyclerView)View.FindViewById<MvxRecyclerView>(Resource.Id.recyclerView);

			var btnTop = View.FindViewById<FrameLayout>(Resource.Id.btnTopFrame);
			btnTop.Click -= BackToTopButtonClicked;

			recyclerView?.RemoveOnScrollListener(_scrollListener);
			base.OnStop();
		}

		/// <summary>
		/// Jumps the list back to position 0 and hides the clicked frame with Gone. Does nothing
		/// once the fragment has no view.
		/// </summary>
		void BackToTopButtonClicked(object sender, System.EventArgs e)
		{
			if (View == null)
			{
				return;
			}
			View
				.FindViewById<MvxRecyclerView>(Resource.Id.recyclerView)
				.GetLayoutManager().ScrollToPosition(0);

			(sender as FrameLayout).Visibility = ViewStates.Gone;
		}

		/// <summary>
		/// A null report hides the percentage text, the bar and the separator. A completed or
		/// cancelled report writes the final value, hides those views, clears the shared state and
		/// refreshes the list. Any other report shows them: for example, ProgressPercentage 42
		/// gives the text "42%" and bar progress 42.
		/// </summary>
		public void UpdateProgress(UploadProgressViewModel reportViewModel)
		{
			if (View == null)
			{
				return;
			}
			
			var percentageTextView = View.FindViewById<TextView>(Resource.Id.archivingTextView);

			var progressBarUploadUgc = View.FindViewById<ProgressBar>(Resource.Id.progressBarUploadUgc);

			var progressLayout = View.FindViewById<View>(Resource.Id.separator);

			if (reportViewModel == null)
			{
				percentageTextView.Visibility = ViewStates.Gone;
				progressBarUploadUgc.Visibility = ViewStates.Gone;
				progressLayout.Visibility = ViewStates.Gone;
				return;
			}

			if (percentageTextView == null || progressBarUploadUgc == null || progressLayout == null)
			{
				return;
			}

			if (reportViewModel.IsCompleted || reportViewModel.IsCancelled)
			{
				percentageTextView.Text = $"{reportViewModel.ProgressPercentage}%";
				progressBarUploadUgc.Progress = reportViewModel.ProgressPercentage;

				percentageTextView.Visibility = ViewStates.Gone;
				progressBarUploadUgc.Visibility = ViewStates.Gone;
				progressLayout.Visibility = ViewStates.Gone;

				// Clearing the shared report stops the next OnStart from showing a finished upload
				// again.
				UgcService.Instance.UploadProgressViewModel = null;

				ViewModel.RefreshCommand.Execute();
			}
			else
			{
				percentageTextView.Visibility = ViewStates.Visible;
				progressBarUploadUgc.Visibility = ViewStates.Visible;
				progressLayout.Visibility = ViewStates.Visible;

				percentageTextView.Text = $"{reportViewModel.ProgressPercentage}%";
				progressBarUploadUgc.Progress = reportViewModel.ProgressPercentage;
			}
		}

		/// <summary>
		/// Receives the adapter position from the swipe helper and looks up that row. A missing
		/// adapter or a row that is not a MyContentItemViewModel, such as a section header, is
		/// ignored. Otherwise the item passes itself as the delete command's parameter.
		/// </summary>
		void DeleteButtonClicked(int position)
		{
			var mvxSectionedRecyclerAdapter = View
				.FindViewById<MvxRecyclerView>(Resource.Id.recyclerView)
				.GetAdapter() as MvxSectionedRecyclerAdapter;

			if (mvxSectionedRecyclerAdapter == null)
			{
				return;
			}

			var myContentItemViewModel = mvxSectionedRecyclerAdapter.GetItem(position) as MyContentItemViewModel;

			if (myContentItemViewModel == null)
			{
				return;
			}

			myContentItemViewModel.DeletePostCommand.Execute(myContentItemViewModel);
		}
	}
}
