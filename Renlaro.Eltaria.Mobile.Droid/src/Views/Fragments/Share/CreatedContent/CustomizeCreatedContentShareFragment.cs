/*
 * Drives the screen where the user customizes a share of created content. It themes the controls
 * and keeps the selected-media area, the display-mode label and the action bar in step with the
 * view model. OnViewModelSet subscribes to PropertyChanged, and OnDestroy removes that handler.
 * OnCreateView subscribes to tag-click messages and stores the views in fields, OnViewCreated
 * themes them, and OnDestroyView undoes the subscriptions and releases the views. Selected medias
 * appear either in a square album grid or in a horizontal paging RecyclerView, and the display
 * methods make only one of the two visible at a time.
 */
using System;
using System.ComponentModel;
using System.Linq;
using AndroidX.AppCompat.Widget;
using AndroidX.CardView.Widget;
using AndroidX.RecyclerView.Widget;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Renlaro.Eltaria.Mobile.Droid.Views.Activities;
using Renlaro.Eltaria.Mobile.Droid.Helpers.Adapters.StaticBindableAdapter;
using Renlaro.Eltaria.Mobile.Droid.Views.Controls.Carousel;
using Renlaro.Eltaria.Mobile.Droid.Views.Controls.Image;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Services;
using Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Share.Adapters;
using Google.Android.Material.AppBar;
using Google.Android.Material.FloatingActionButton;
using Eltaria.DataObject.Post.Share.ShareOption;
using Eltaria.DataObject.SocialNetwork;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.Messenging;
using Eltaria.Mobile.Core.Messenging.SocialActions;
using Eltaria.Mobile.Core.Services.Navigation;
using Eltaria.Mobile.Core.Services.Theme;
using Eltaria.Mobile.Core.ViewModels.Share.CreatedContent;
using Eltaria.Mobile.Core.ViewModels.Medias;
using Eltaria.Mobile.Core.ViewModels.Root;
using Eltaria.Mobile.Core.ViewModels.Upload;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using MvvmCross.Platforms.Android.Views;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Share.CreatedContent
{
	[MvxFragmentPresentation(typeof(RootViewModel), Resource.Id.my_eltaria_menu_layout, true, 2130772005, 2130771969, 2130771968, 2130772013)]
	[Register ("renlaro.eltaria.mobile.droid.views.fragments.share.createdcontent.CustomizeCreatedContentShareFragment")]
	public class CustomizeCreatedContentShareFragment : OldFragmentBase<CustomizeCreatedContentShareViewModel>, View.IOnTouchListener
	{
		/// <summary>
		/// Token filled by SubscribeOnMainThread in OnCreateView and passed by ref to Unsubscribe
		/// in OnDestroyView; the two calls pair up once per view lifetime.
		/// </summary>
		MvvmCross.Plugin.Messenger.MvxSubscriptionToken _shareTagClickedToken;
		/// <summary>
		/// Root view from base.OnCreateView, disposed and set to null in OnDestroyView.
		/// </summary>
		Android.Views.View _view;

		/// <summary>
		/// The album and the _selectedMedias pager are two ways of showing the same medias;
		/// DisplaySelectedMediasAsAlbum and DisplaySelectedMediasAsCarousel each make one visible
		/// and hide the other.
		/// </summary>
		ShowMoreImageGridLayoutView _album;
		RecyclerView _selectedMedias;
		EditText _editText;
		TextView _modeLabel;
		FrameLayout _modeLabelLayout;
		CardView _shareableLayout;

		/// <summary>
		/// Created lazily on the first carousel display. OnDestroyView does not clear them, so a
		/// recreated view reuses the same instances.
		/// </summary>
		LinePagerIndicatorDecoration _pagerDecoration;
		PagerSnapHelper _pagerSnapHelper;

		protected override int FragmentId => Resource.Layout.customize_created_content_share_fragment;

		protected override int SelectedMenuEntryId => nameof(Resource.Id.MenuEntryHome).GetMenuEntryViewId();

		/// <summary>
		/// Back handling is left to the view model, and its boolean result is returned unchanged.
		/// </summary>
		public override bool OnBackPressed()
		{
			return ViewModel.CancelScheduledShare();
		}

		/// <summary>
		/// Pairs with the removal in OnDestroy, so the handler is attached once for each view model
		/// set.
		/// </summary>
		public override void OnViewModelSet()
		{
			ViewModel.PropertyChanged += ViewModelPropertyChangedImpl;
			
			base.OnViewModelSet();
		}

		public override void OnDestroy()
		{
			// Without a view model there is nothing to unsubscribe from. Only base.OnDestroy
			// runs in that case.
			if (ViewModel == null)
			{
				base.OnDestroy();
				return;
			}
			
			ViewModel.PropertyChanged -= ViewModelPropertyChangedImpl;

			base.OnDestroy();
		}

		/// <summary>
		/// Checks four property names one after another. Because the names differ, a single
		/// notification enters at most one of the branches.
		/// </summary>
		private void ViewModelPropertyChangedImpl(object sender, PropertyChangedEventArgs propertyChangedEventArgs)
		{
			if (propertyChangedEventArgs.PropertyName == nameof(ViewModel.DisplayedScheduleInfo))
			{
				// A shown schedule gets the delete button in the menu; when no schedule is shown,
				// every menu entry is hidden.
				if (ViewModel.DisplayedScheduleInfo != null)
				{
					var eltariaActionBar = new EltariaActionBarBuilder()
						.ShowShareDeleteButton(true)
						.Build();
					
					((RootActivity) Activity).FormatEltariaMenu(eltariaActionBar);
				}
				else
				{
					var eltariaActionBar = new EltariaActionBarBuilder()
						.HideAll()
						.Build();
					
					((RootActivity) Activity).FormatEltariaMenu(eltariaActionBar);
				}
			}

			// Acts only when IsFirstStep turns true; a change to false leaves the back-arrow
			// indicator in place.
			if (propertyChangedEventArgs.PropertyName == nameof(ViewModel.IsFirstStep) && ViewModel.IsFirstStep)
			{
				((MvxActivity) Activity).SupportActionBar.SetHomeAsUpIndicator (Resource.Drawable.ic_back_arrow_1);
			}

			// _selectedMedias is null after OnDestroyView, so notifications that arrive then are
			// ignored here.
			if (propertyChangedEventArgs.PropertyName == nameof(ViewModel.SelectedMedias) && _selectedMedias != null)
			{
				_selectedMedias.Visibility = ViewStates.Visible;
				if (ViewModel.SelectedMedias.Safe().Any())
				{
					// A new adapter is built on each notification. The old adapter's click handler
					// is detached first so the discarded adapter no longer calls into this
					// fragment.
					var adapter = new SelectedShareableMediaRecyclerAdapter(ViewModel.SelectedMedias);
					if (_selectedMedias.GetAdapter() is SelectedShareableMediaRecyclerAdapter oldAdapter)
					{
						oldAdapter.Click -= SelectedMediasClick;
					}
					adapter.Click += SelectedMediasClick;

					// With no selected display mode the visibility set above stands and the album
					// is left untouched; only the adapter swap below still runs.
					if (ViewModel.SelectedDisplayMode != null)
					{
						if (ViewModel.SelectedDisplayMode.DisplayMode == MediasDisplayModeSdo.CAROUSEL)
						{
							DisplaySelectedMediasAsAlbum();
						}
						else
						{
							DisplaySelectedMediasAsCarousel();
						}
					}
					
					// Passing false keeps the existing item views instead of removing and
					// recycling them during the swap.
					_selectedMedias.SwapAdapter(adapter, false);
				}
				else
				{
					// With no medias both presentations are hidden.
					_selectedMedias.Visibility = ViewStates.Gone;
					_album.Visibility = ViewStates.Gone;
				}
			}

			// The switch label applies only when exactly two modes exist and one is selected. For
			// example, one or three modes leave the label as it was.
			if (propertyChangedEventArgs.PropertyName == nameof(ViewModel.SelectedDisplayMode) && ViewModel.MediaDisplayModes.Safe().Count() == 2 && ViewModel.SelectedDisplayMode != null)
			{
				if (ViewModel.SelectedMedias.Safe().Any())
				{
					_modeLabelLayout.Visibility = ViewStates.Visible;
					_modeLabel.Text = ViewModel.SelectedDisplayMode.GetSwitchModeFullLabel();
					if (ViewModel.SelectedDisplayMode.DisplayMode == MediasDisplayModeSdo.CAROUSEL)
					{
						DisplaySelectedMediasAsAlbum();
					}
					else
					{
						DisplaySelectedMediasAsCarousel();
					}
				}
				else
				{
					_selectedMedias.Visibility = ViewStates.Gone;
					_album.Visibility = ViewStates.Gone;
				}
			}
		}

		/// <summary>
		/// Subscribing with ref stores the token into the field. Messages are delivered on the main
		/// thread, so the handler may touch views.
		/// </summary>
		public override View OnCreateView (LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			EltariaMvxMessenger.Instance.SubscribeOnMainThread<ShareTagClickedMessage>(ref _shareTagClickedToken, ShareTagClickedMessageReceived);
			
			_view = base.OnCreateView(inflater, container, savedInstanceState);

			AppLogger.Instance.TrackView(this);

			_editText = _view.FindViewById<EditText>(Resource.Id.edit_text);
			_editText.SetOnTouchListener(this);
			var floatingButton = _view.FindViewById<FloatingActionButton> (Resource.Id.floating_button);
			var floatingButtonImage = _view.FindViewById<FloatingActionButton> (Resource.Id.floating_button_image);

			ThemeHelper.FormatFab(floatingButton);
			ThemeHelper.FormatFab(floatingButtonImage);

			_selectedMedias = _view.FindViewById<RecyclerView>(Resource.Id.selected_medias);
			
			_album = _view.FindViewById<ShowMoreImageGridLayoutView> (Resource.Id.album);
			if (_album != null)
			{
				_album.Click += SelectedMediasClick;
				_album.DisplayMode = ShowMoreImageGridLayoutView.DisplayModeType.Share;
			}
			
			_modeLabel = _view.FindViewById<TextView>(Resource.Id.mode_label);
			_modeLabelLayout = _view.FindViewById<FrameLayout>(Resource.Id.mode_label_layout);
			_modeLabelLayout.Click += ModeLabelClicked;
			// Sets the initial label state using the same condition as the property handler;
			// otherwise the label keeps its layout visibility.
			if (ViewModel != null && ViewModel.MediaDisplayModes.Safe().Count() == 2 && ViewModel.SelectedDisplayMode != null)
			{
				_modeLabelLayout.Visibility = ViewStates.Visible;
				_modeLabel.Text = ViewModel.SelectedDisplayMode.GetSwitchModeFullLabel();
			}
			
			// Picks the initial media presentation from the current selection, because the
			// property handler only reacts to later changes.
			if (ViewModel != null && ViewModel.SelectedMedias.Safe().Any() && ViewModel.SelectedDisplayMode != null)
			{
				if (ViewModel.SelectedDisplayMode.DisplayMode == MediasDisplayModeSdo.CAROUSEL)
				{
					DisplaySelectedMediasAsAlbum();
				}
				else
				{
					DisplaySelectedMediasAsCarousel();
				}
			}

			// The click is hooked only when a video preview is shown; otherwise _shareableLayout
			// stays null, which OnDestroyView checks.
			if (ViewModel != null && ViewModel.ShouldDisplayVideoPreview) 
			{
				_shareableLayout = _view.FindViewById<CardView>(Resource.Id.shareableLayout);
				_shareableLayout.Click += ShareablePreviewClicked;
			}

			return _view;
		}

		/// <summary>
		/// Async void event handler that awaits the view model's toggle command when a display mode
		/// is selected.
		/// </summary>
		private async void ModeLabelClicked(object sender, EventArgs e)
		{
			if (ViewModel != null && ViewModel.SelectedDisplayMode != null)
			{
				await ViewModel.ToggleDisplayMode.ExecuteAsync();
			}
		}

		/// <summary>
		/// Shows the album and hides the pager. Setting the height to the screen width makes the
		/// area square; for example, a 1080 px wide display gives a 1080 px tall album.
		/// </summary>
		private void DisplaySelectedMediasAsAlbum()
		{
			_selectedMedias.Visibility = ViewStates.Gone;
			_album.Visibility = ViewStates.Visible;
			_album.LayoutParameters.Height = _album.Context.Resources.DisplayMetrics.WidthPixels;
			_album.OnViewRecycled();
			// Each media is wrapped in a new EltariaMediaImageViewModel with a null first argument
			// before binding.
			_album.BindMedias(ViewModel.SelectedMedias.Select(s => new EltariaMediaImageViewModel(null, s)).ToList(), null);
		}

		/// <summary>
		/// Shows the pager at the same square size. An adapter is created only if none is set, so
		/// one already swapped in by the property handler is kept.
		/// </summary>
		private void DisplaySelectedMediasAsCarousel()
		{
			_selectedMedias.Visibility = ViewStates.Visible;
			_album.Visibility = ViewStates.Gone;
			_selectedMedias.LayoutParameters.Height = _selectedMedias.Context.Resources.DisplayMetrics.WidthPixels;
			if (_selectedMedias.GetAdapter() == null)
			{
				var adapter = new SelectedShareableMediaRecyclerAdapter(ViewModel.SelectedMedias);
				adapter.Click += SelectedMediasClick;
				_selectedMedias.SetAdapter(adapter);
			}
			// The snap helper and decoration are created once and reused across calls. The layout
			// manager is replaced on every call, and the decoration is removed and added again each time.
			_pagerSnapHelper ??= new PagerSnapHelper();
			_pagerDecoration ??= new LinePagerIndicatorDecoration(false);
			_selectedMedias.SetLayoutManager (new CatchExceptionLinearLayoutManager(Context, RecyclerView.Horizontal, false));
			_pagerSnapHelper.AttachToRecyclerView(_selectedMedias);
			// Removing before adding keeps the decoration attached once, so repeated calls do not
			// stack indicators.
			_selectedMedias.RemoveItemDecoration(_pagerDecoration);
			_selectedMedias.AddItemDecoration(_pagerDecoration);
		}

		/// <summary>
		/// Shared by the album, the pager adapters and their replacements; each click runs the
		/// media selection command.
		/// </summary>
		private void SelectedMediasClick(object sender, EventArgs e)
		{
			if (ViewModel != null)
			{
				ViewModel.SelectMediasCommand.Execute();
			}
		}

		/// <summary>
		/// First tries to open the video in an app or the default handler. If that returns false,
		/// it navigates to the gallery with this single video, full screen, with download and
		/// YouTube buttons.
		/// </summary>
		private async void ShareablePreviewClicked(object sender, EventArgs e) 
		{
			if (ViewModel != null && ViewModel.ShouldDisplayVideoPreview && ViewModel.ShareableVideo != null)
			{
				var openInApp = EltariaTools.Instance.OpenMediaVideoInAppOrDefault((Android.App.Activity) Context, ViewModel.ShareableVideo);
				if (!openInApp)
				{
					var videoMedias = new System.Collections.Generic.List<EltariaMediaVideoViewModel>();
					videoMedias.Add(ViewModel.ShareableVideo);
					await NavigationService.Instance.Navigate<MediaGalleryViewModel, MediaGalleryViewModel.Navigation>(new MediaGalleryViewModel.Navigation(videoMedias, new MediaGalleryParametersBuilder().FullScreenOnly(true).ShowDownloadButton(true).ShowOpenYoutubeButton(true).Build()));
				}
			}
		}

		/// <summary>
		/// Appends the tag text after a space. The edit text is looked up through View, and the
		/// null check skips messages that arrive when there is no view.
		/// </summary>
		private void ShareTagClickedMessageReceived(ShareTagClickedMessage message)
		{
			if (View != null)
			{
				View.FindViewById<EditText>(Resource.Id.edit_text).Append(" " + message.Tag.Text);
			}
		}

		/// <summary>
		/// Unsubscribes first so no tag message reaches released views. Event handlers are detached
		/// before each Dispose, and base.OnDestroyView runs last.
		/// </summary>
		public override void OnDestroyView()
		{
			EltariaMvxMessenger.Instance.Unsubscribe<ShareTagClickedMessage>(ref _shareTagClickedToken);

			if (_selectedMedias.GetAdapter() is SelectedShareableMediaRecyclerAdapter adapter)
			{
				adapter.Click -= SelectedMediasClick;
			}
			_selectedMedias.SetAdapter(null);
			_selectedMedias.Dispose();
			_selectedMedias = null;
			
			_album.Click -= SelectedMediasClick;

			_modeLabelLayout.Click -= ModeLabelClicked;
			_modeLabelLayout.Dispose();
			_modeLabelLayout = null;
			_modeLabel.Dispose();
			_modeLabel = null;

			_editText.SetOnTouchListener(null);
			_editText.Dispose();
			_editText = null;

			if (_shareableLayout != null)
			{
				_shareableLayout.Click -= ShareablePreviewClicked;
				_shareableLayout.Dispose();
				_shareableLayout = null;
			}

			_view.Dispose();
			_view = null;
			
			base.OnDestroyView();
		}

		/// <summary>
		/// The title is the TargetNetwork's ToString value with its first letter upper-cased.
		/// </summary>
		protected override void SetSupportActionBarTitle()
		{
			((RootActivity) Activity).SetSupportActionBarTitle(ViewModel.TargetNetwork.ToString().ToFirstLetterUpperCase());
		}

		/// <summary>
		/// Reapplies the action bar state on each start, since the property handler reacts only to
		/// changes. Unlike that handler, a null schedule does not hide the menu here.
		/// </summary>
		public override void OnStart()
		{
			base.OnStart();

			if (ViewModel.DisplayedScheduleInfo != null)
			{
				var eltariaActionBar = new EltariaActionBarBuilder()
					.ShowShareDeleteButton(true)
					.Build();

				((RootActivity) Activity).FormatEltariaMenu(eltariaActionBar);
			}

			if (ViewModel.IsFirstStep)
			{
				((MvxActivity) Activity).SupportActionBar.SetHomeAsUpIndicator (Resource.Drawable.ic_back_arrow_1);
			}
		}

		/// <summary>
		/// Returns true for every item, so all selections count as handled, including those it does
		/// not act on.
		/// </summary>
		public override bool OnOptionsItemSelected(IMenuItem item)
		{
			if (item.ItemId == Resource.Id.menuItem_ShareOrDelete)
			{
				ViewModel.DeleteScheduleCommand.Execute(null);
			}
			
			return true;
		}

		/// <summary>
		/// While the edit text has focus and non-blank text, the parent is asked not to intercept
		/// touches so the text can scroll itself. A scroll action allows interception again.
		/// Returning false leaves the event to the EditText's own handling.
		/// </summary>
		public bool OnTouch (View v, MotionEvent e)
		{
			if (_editText.HasFocus && _editText.Text.IsNotNullOrWhiteSpace())
			{
				v.Parent.RequestDisallowInterceptTouchEvent(true);
				if ((e.Action & MotionEventActions.Mask) == MotionEventActions.Scroll)
				{
					v.Parent.RequestDisallowInterceptTouchEvent(false);
				}
			}

			return false;
		}

		/// <summary>
		/// InitLayout runs only when a view exists, because it looks everything up through View.
		/// </summary>
		public override void OnViewCreated(View view,Bundle savedInstanceState)
		{
			base.OnViewCreated(view, savedInstanceState);

			if(view == null)
			{
				return;
			}
			InitLayout();
		}

		/// <summary>
		/// Applies theme colors and text styles read from ThemeService. Each id must exist in the
		/// layout, or the call on the null FindViewById result throws.
		/// </summary>
		private void InitLayout()
		{
			View.FindViewById<AndroidX.CoordinatorLayout.Widget.CoordinatorLayout> (Resource.Id.fragment_layout).SetBackgroundColor(ThemeService.Instance.ViewsBackgroundColor.ToAndroidColor ());
			View.FindViewById<CollapsingToolbarLayout> (Resource.Id.collapsing_toolbar).SetBackgroundColor(ThemeService.Instance.ViewsBackgroundColor.ToAndroidColor ());

			// Share item options
			View.FindViewById<LinearLayout>(Resource.Id.complementary_options).SetBackgroundColor(ThemeService.Instance.ViewsBackgroundColor.ToAndroidColor ());

			View.FindViewById<TextView>(Resource.Id.action_text).FormatViewText(TypefaceStyle.Bold, 15f);

			View.FindViewById<TextView>(Resource.Id.source_share_title).FormatViewText(TypefaceStyle.Bold, 15f);

			View.FindViewById<ImageView>(Resource.Id.icon).SetColorFilter(ThemeService.Instance.ButtonsColor.ToAndroidColor ());

			View.FindViewById<TextView>(Resource.Id.content_title).FormatViewTitle(17f);

			View.FindViewById<EditText>(Resource.Id.edit_text).FormatViewEdit();

			View.FindViewById<TextView>(Resource.Id.cell_number_of_characters).FormatViewText(TypefaceStyle.Bold, 15f);

			// The tags list uses a static bindable adapter whose cell styling comes from
			// GetTagsStaticBindingSet.
			View.FindViewById<MvvmCross.DroidX.RecyclerView.MvxRecyclerView> (Resource.Id.recycler_view).Adapter = 
				new StaticBindableRecyclerAdapter (BindingContext as MvvmCross.Platforms.Android.Binding.BindingContext.IMvxAndroidBindingContext, GetTagsStaticBindingSet());

			// Plateforms items
			View.FindViewById<TextView>(Resource.Id.source_social_network_title).FormatViewText(TypefaceStyle.Bold, 15f);

			View.FindViewById<ImageView>(Resource.Id.social_network_logo).SetColorFilter(ThemeService.Instance.ButtonsColor.ToAndroidColor ());

			View.FindViewById<EditText>(Resource.Id.social_network_message).FormatViewEdit();

			View.FindViewById<TextView>(Resource.Id.source_social_network_word_count).FormatViewText(TypefaceStyle.Normal, 13f);

			// Wall items
			View.FindViewById<TextView>(Resource.Id.source_wall_title).FormatViewText(TypefaceStyle.Normal, 15f);

			View.FindViewById<TextView>(Resource.Id.source_wall_description).FormatViewText(TypefaceStyle.Bold, 15f);

			View.FindViewById<AndroidX.AppCompat.Widget.AppCompatCheckBox>(Resource.Id.wall_on_eltaria_checkbox).FormatViewCheckBox();

			View.FindViewById<TextView>(Resource.Id.wall_message).FormatViewText(TypefaceStyle.Normal, 15f);

			View.FindViewById<TextView>(Resource.Id.wall_title).FormatViewText(TypefaceStyle.Bold, 15f);

			View.FindViewById<CardView> (Resource.Id.shareableLayout).SetCardBackgroundColor((int)ThemeService.Instance.WallBackgroundColor.ToAndroidColor ());

			View.FindViewById<ImageView>(Resource.Id.speakers_icon).SetColorFilter(ThemeService.Instance.ButtonsColor.ToAndroidColor ());

			View.FindViewById<TextView>(Resource.Id.speakers_title).FormatViewText(TypefaceStyle.Normal, 15f);

			View.FindViewById<TextView>(Resource.Id.speakers_text).FormatViewText(TypefaceStyle.Normal, 15f);

			View.FindViewById<TextView>(Resource.Id.invitation_title).FormatViewText(TypefaceStyle.Bold, 15f);

			View.FindViewById<TextView>(Resource.Id.invitation_subtitle).FormatViewLink();

			View.FindViewById<TextView>(Resource.Id.invitation_sentence).FormatViewText(TypefaceStyle.Normal, 15f);

			View.FindViewById<TextView>(Resource.Id.call_to_action_title).FormatViewText(TypefaceStyle.Bold, 15f);

			View.FindViewById<TextView>(Resource.Id.call_to_action_text).FormatViewText(TypefaceStyle.Italic, 15f);
		}

		/// <summary>
		/// Builds a one-entry map from the tag cell layout to a binding set that styles its text
		/// view as a link.
		/// </summary>
		private System.Collections.Generic.IDictionary<int, StaticBindingSet> GetTagsStaticBindingSet()
		{
			System.Collections.Generic.Dictionary<int, StaticBindingSet> recyclerStaticBindableAdapter = new System.Collections.Generic.Dictionary<int, StaticBindingSet>();
			var tagBindingSet = new StaticBindingSet();
			tagBindingSet.Bind<TextView>(Resource.Id.text).Do(textView => textView.FormatViewLink());
			recyclerStaticBindableAdapter.Add(Resource.Layout.bindable_cell_tag, tagBindingSet);
			return recyclerStaticBindableAdapter;
		}
	}
}
