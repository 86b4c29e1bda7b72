/*
 * Shows the detail of a single post in a fragment hosted by RootActivity and bound to
 * GenericPostDetailViewModel through MvvmCross. After the layout is inflated with bindings,
 * InitLayout themes the text, buttons and scroll background, and decides whether the plain title,
 * the podcast play button and the media album are shown. The RootActivity action bar is rebuilt
 * from the view model in several cases: when the fragment becomes selected, when it starts or
 * resumes while selected, and when a menu-relevant view-model property changes while selected.
 * Clicks, long clicks and option-item selections become view-model commands or messenger
 * publications. OnDestroyView tears down the markdown web views and the album, and OnDestroy
 * removes the property-changed handler.
 */
using System;
using System.ComponentModel;
using System.Linq;
using Android.Content.PM;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using AndroidX.Core.Widget;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Renlaro.Eltaria.Mobile.Droid.Views.Activities;
using Renlaro.Eltaria.Mobile.Droid.Views.Controls;
using Renlaro.Eltaria.Mobile.Droid.Views.Controls.Image;
using Renlaro.Eltaria.Mobile.Droid.Views.Controls.VideoEnabledWebView;
using Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Base;
using Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Post;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.Services;
using MvvmCross.Plugin.Messenger;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using Eltaria.DataObject.Post;
using Eltaria.Mobile.Core.Messenging;
using Eltaria.Mobile.Core.Services.SocialActions.Messages.Events;
using Eltaria.Mobile.Core.Services.Theme;
using Eltaria.Mobile.Core.ViewModels.Medias;
using Eltaria.Mobile.Core.ViewModels.PostDetailViewModels;
using Eltaria.Mobile.Core.ViewModels.Root;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using Eltaria.Mobile.EmbeddedResources;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments
{
	/// <summary>
	/// Presents this fragment inside the content_frame container of the activity hosting
	/// RootViewModel, with back-stack entry enabled; the numeric arguments are passed to MvvmCross
	/// unchanged.
	/// </summary>
	[MvxFragmentPresentation(typeof(RootViewModel), Resource.Id.content_frame, true, 2130772005, 2130771969, 2130771968, 2130772013)]
	[global::Android.Runtime.Register("renlaro.eltaria.mobile.droid.views.fragments.GenericPostDetailFragment")]
	public class GenericPostDetailFragment : MvvmCross.Platforms.Android.Views.Fragments.MvxFragment<GenericPostDetailViewModel>, VideoEnabledWebChromeClient.IToggledFullscreenCallback, View.IOnLongClickListener, View.IOnClickListener, IViewPagerFragment, IBackPressedAwareFragment
	{
		/// <summary>
		/// Root view inflated in OnCreateView. DisposeWebViews finds its children through this
		/// field, so it must still be set when OnDestroyView runs; it is disposed and cleared
		/// afterwards.
		/// </summary>
		private View _view;

		/// <summary>
		/// Media grid found in InitShowMoreImageGrid; OnDestroyView detaches its click handler and
		/// calls CleanAll on it.
		/// </summary>
		private ShowMoreImageGridLayoutView _album;

		#region View callbacks

		/// <summary>
		/// Dispatches on the clicked view's id; ConfigureOptionsMenu registers this fragment as the
		/// click listener on the menu action views.
		/// </summary>
		public void OnClick(View v)
		{
			if (v.Id == Resource.Id.omb_post_detail_like_button)
			{
				// The async command is started without awaiting, so OnClick returns before the
				// like or unlike finishes.
				ViewModel?.LikeUnlikeCommand.ExecuteAsync();
			}
			else if (v.Id == Resource.Id.omb_post_detail_comments_summary_button)
			{
				// The fragment only publishes the message, with itself as sender; any scrolling is
				// done by subscribers of PostDetailScrollToCommentsMessage.
				var message = new PostDetailScrollToCommentsMessage(this);
				EltariaMvxMessenger.Instance.Publish(message);
			}
			else if (v.Id == Resource.Id.sab_menu_button_retweet || v.Id == Resource.Id.sab_menu_button_retweeted)
			{
				// Both share states open the share dialog here, whereas OnOptionsItemSelected may
				// run ShowShareCommand directly for a published, shareable post.
				ViewModel?.ShowShareDialogCommand.ExecuteAsync();
			}
			else if (v.Id == Resource.Id.sab_menu_show_attachedfiles)
			{
				ViewModel?.ShowAttachedFilesViewModelCommand.ExecuteAsync();
			}
		}

		/// <summary>
		/// Set by OnSelected and OnDeselected; every action bar rebuild in this class is gated on
		/// it.
		/// </summary>
		public bool IsSelected { get; set; }

		/// <summary>
		/// The flag is set before the Activity check, so a fragment that is selected before it is
		/// attached still has its menu built later in OnStart or OnResume.
		/// </summary>
		public void OnSelected()
		{
			IsSelected = true;
			if (Activity == null)
				return;

			// Builds the post-specific action bar, records this fragment as the activity's current
			// fragment, and clears the title.
			var actionBar = new EltariaActionBarBuilder()
				.ForGenericPostDetail(ViewModel)
				.Build();

			((RootActivity)Activity).CurrentFragment = this;
			((RootActivity)Activity).FormatEltariaMenu(actionBar);
			((RootActivity)Activity).SetSupportActionBarTitle(string.Empty);
		}

		/// <summary>
		/// Always returns false, so this fragment never claims the back press.
		/// </summary>
		public bool OnBackPressed()
		{
			return false;
		}

		public void OnDeselected()
		{
			IsSelected = false;
		}

		/// <summary>
		/// Returns true for every view, so any long click is consumed even when it is not on the
		/// like button.
		/// </summary>
		public bool OnLongClick(View v)
		{
			if (v.Id == Resource.Id.omb_post_detail_like_button)
			{
				ViewModel?.ShowLikesCommand.Execute();
			}
			return true;
		}

		/// <summary>
		/// Callback from the video web chrome client: fullscreen video forces landscape, and
		/// leaving fullscreen forces portrait rather than restoring a previous orientation.
		/// </summary>
		public void ToggledFullscreen(bool fullscreen)
		{
			if (fullscreen)
			{
				Activity.RequestedOrientation = ScreenOrientation.Landscape;
			}
			else
			{
				Activity.RequestedOrientation = ScreenOrientation.Portrait;
			}
		}

		/// <summary>
		/// Paired with the unsubscription in OnDestroy, so the view model does not keep invoking a
		/// destroyed fragment.
		/// </summary>
		public override void OnViewModelSet()
		{
			ViewModel.PropertyChanged += ViewModelPropertyChangedImpl;
		}

		/// <summary>
		/// Attaches this fragment as click listener on the action views of eight menu items and as
		/// long-click listener on the like and liked items; items or action views that are absent
		/// are skipped. Any exception is logged with two flags describing the state at the time.
		/// </summary>
		private void ConfigureOptionsMenu()
		{
			// Computed outside the try block so its value is available to the exception log.
			bool isActivityNull = Activity == null;
			// Starts as true and becomes false only once a non-null menu has been read, so a
			// failure before that point logs true.
			bool isOptionsMenuNull = true;

			try
			{
				var menu = ((RootActivity)Activity).OptionsMenu;

				if (menu != null)
				{
					isOptionsMenuNull = false;
				}

				var likeMenuItem = menu.FindItem(Resource.Id.sab_menu_button_like);
				var unlikeMenuItem = menu.FindItem(Resource.Id.sab_menu_button_liked);

				var addBookmarkMenuItem = menu.FindItem(Resource.Id.sab_menu_addbookmark);
				var removeBookmarkMenuItem = menu.FindItem(Resource.Id.sab_menu_removebookmark);

				var retweetMenuItem = menu.FindItem(Resource.Id.sab_menu_button_retweet);
				var retweetedMenuItem = menu.FindItem(Resource.Id.sab_menu_button_retweeted);

				var showAttachedFilesMenuItem = menu.FindItem(Resource.Id.sab_menu_show_attachedfiles);
				var showShareLinkMenuItem = menu.FindItem(Resource.Id.sab_menu_show_sharelink);

				// Only the like and liked items get long-click handling; OnLongClick uses it to
				// show who liked the post.
				if (likeMenuItem != null)
					likeMenuItem.ActionView?.SetOnLongClickListener(this);
				if (unlikeMenuItem != null)
					unlikeMenuItem.ActionView?.SetOnLongClickListener(this);

				if (likeMenuItem != null)
					likeMenuItem.ActionView?.SetOnClickListener(this);
				if (unlikeMenuItem != null)
					unlikeMenuItem.ActionView?.SetOnClickListener(this);
				if (addBookmarkMenuItem != null)
					addBookmarkMenuItem.ActionView?.SetOnClickListener(this);
				if (removeBookmarkMenuItem != null)
					removeBookmarkMenuItem.ActionView?.SetOnClickListener(this);
				if (retweetMenuItem != null)
					retweetMenuItem.ActionView?.SetOnClickListener(this);
				if (retweetedMenuItem != null)
					retweetedMenuItem.ActionView?.SetOnClickListener(this);
				if (showAttachedFilesMenuItem != null)
					showAttachedFilesMenuItem.ActionView?.SetOnClickListener(this);
				if (showShareLinkMenuItem != null)
					showShareLinkMenuItem.ActionView?.SetOnClickListener(this);
			}
			catch (Exception e)
			{
				AppLogger.Instance.TrackException(e, new System.Collections.Generic.Dictionary<string, string>
				{
					{ "isActivityNull", isActivityNull.ToString()},
					{ "isOptionsMenuNull", isOptionsMenuNull .ToString()}
				});
			}
		}

		/// <summary>
		/// The menu is rebuilt only if four conditions hold: the property is menu-relevant, the
		/// fragment is selected, the post is loaded and the activity is attached. For example, when
		/// PostIsLiked flips while the fragment is visible, the menu is rebuilt so the like item
		/// shows the new state.
		/// </summary>
		private void ViewModelPropertyChangedImpl(object sender, PropertyChangedEventArgs propertyChangedEventArgs)
		{
			if (PropertyChangedShouldChangeActionBar(propertyChangedEventArgs.PropertyName) && IsSelected)
			{
				if (ViewModel?.ThePost != null && Activity != null)
				{
					var actionBar = new EltariaActionBarBuilder()
						.ForGenericPostDetail(ViewModel)
						.Build();
					((RootActivity)Activity).FormatEltariaMenu(actionBar);
				}
			}
		}

		/// <summary>
		/// The five view-model properties whose changes alter the action bar contents.
		/// </summary>
		private bool PropertyChangedShouldChangeActionBar(string propertyName)
		{
			return propertyName == nameof(GenericPostDetailViewModel.ThePost) ||
				propertyName == nameof(GenericPostDetailViewModel.ShouldShowAttachedFilesButton) ||
				propertyName == nameof(GenericPostDetailViewModel.PostIsLiked) ||
				propertyName == nameof(GenericPostDetailViewModel.PostHasSocialActions) ||
				propertyName == nameof(GenericPostDetailViewModel.BookmarkInfos);
		}
		#endregion

		#region Lifecycle

		public override void OnCreate(Bundle? savedInstanceState)
		{
			base.OnCreate(savedInstanceState);

			// Records a view-tracking event each time the fragment is created.
			AppLogger.Instance.TrackView(this);
		}

		public override void OnActivityCreated(Bundle? savedInstanceState)
		{
			base.OnActivityCreated(savedInstanceState);

			// Wires the listeners once the activity exists, because the options menu is read from
			// RootActivity.
			ConfigureOptionsMenu();
		}

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle? savedInstanceState)
		{
			// The base result is discarded; the view comes from MvvmCross binding inflation so the
			// layout's bindings attach to this view model.
			base.OnCreateView(inflater, container, savedInstanceState);
			_view = this.BindingInflate(Resource.Layout.fragment_generic_post_detail, null);
			return _view;
		}

		private void OnAlbumClicked(object sender, EventArgs e)
		{
			// Opens the media detail with a null parameter; the view model decides what to show.
			ViewModel.ShowMediaDetailCommand.Execute(null);
		}

		/// <summary>
		/// Expects ViewModel.Medias and ThePost to be non-null. It resets the grid through
		/// OnViewRecycled before binding a list copy of the medias along with the post's social
		/// network.
		/// </summary>
		private void DisplayAlbum()
		{
			_album.Visibility = ViewStates.Visible;
			_album.OnViewRecycled();
			_album.BindMedias(ViewModel.Medias.Medias.ToList(), ViewModel.ThePost.SocialNetwork());
		}

		public override void OnViewCreated(View view, Bundle savedInstanceState)
		{
			base.OnViewCreated(view, savedInstanceState);

			// InitLayout dereferences the view throughout, so a null view skips all layout setup.
			if (view == null)
				return;

			InitLayout(view);
		}

		public override void OnStart()
		{
			base.OnStart();

			// Rebuilds the menu only for a selected fragment whose post is already loaded; an
			// unloaded post is covered later by the property-changed handler.
			if (IsSelected)
			{
				if (ViewModel?.ThePost != null)
				{
					var actionBar = new EltariaActionBarBuilder()
						.ForGenericPostDetail(ViewModel)
						.Build();
					((RootActivity)Activity).FormatEltariaMenu(actionBar);
				}
			}
		}

		/// <summary>
		/// Unlike OnStart, this also reasserts the fragment as the activity's CurrentFragment, so
		/// coming back to the screen makes it current again.
		/// </summary>
		public override void OnResume()
		{
			base.OnResume();

			if (IsSelected)
			{
				((RootActivity)Activity).CurrentFragment = this;

				if (ViewModel.ThePost != null)
				{
					var actionBar = new EltariaActionBarBuilder()
						.ForGenericPostDetail(ViewModel)
						.Build();
					((RootActivity)Activity).FormatEltariaMenu(actionBar);
				}
			}
		}

		public override void OnDestroy()
		{
			// Unsubscribes before the base call, while ViewModel is still available.
			ViewModel.PropertyChanged -= ViewModelPropertyChangedImpl;

			base.OnDestroy();
		}

		/// <summary>
		/// The order matters: the web views are found through _view before _view is disposed and
		/// set to null.
		/// </summary>
		public override void OnDestroyView()
		{
			DisposeWebViews();

			// Cleaning Album Memory
			_album.Click -= OnAlbumClicked;
			_album.CleanAll();

			_view?.Dispose();
			_view = null;
			base.OnDestroyView();
		}

		/// <summary>
		/// Tears down the title, info and content markdown views, each in the same sequence of
		/// clearing focus, destroying and then disposing.
		/// </summary>
		private void DisposeWebViews()
		{
			BindableMarkdownView? markdownviewTitle = _view.FindViewById<BindableMarkdownView>(Resource.Id.fragment_generic_post_detail_title_markdownview_content);
			markdownviewTitle.ClearFocus();
			markdownviewTitle.Destroy();
			markdownviewTitle.Dispose();

			BindableMarkdownView? markdownviewInfo = _view.FindViewById<BindableMarkdownView>(Resource.Id.fragment_generic_post_detail_info_markdownview_content);
			markdownviewInfo.ClearFocus();
			markdownviewInfo.Destroy();
			markdownviewInfo.Dispose();

			BindableMarkdownView? markdownviewContent = _view.FindViewById<BindableMarkdownView>(Resource.Id.fragment_generic_post_detail_mardownview_content);
			markdownviewContent.ClearFocus();
			markdownviewContent.Destroy();
			markdownviewContent.Dispose();
		}

		#endregion

		#region Actionbar

		/// <summary>
		/// Only the share and attached-files items return true; the other handled items run their
		/// command and still return false, so the selection is reported as not consumed.
		/// </summary>
		public override bool OnOptionsItemSelected(IMenuItem item)
		{
			if (ViewModel == null)
				return false;

			//Retweet/Retweeted management
			if (item.ItemId == Resource.Id.sab_menu_button_retweet || item.ItemId == Resource.Id.sab_menu_button_retweeted)
			{
				// A direct share is used only when the post state is present, equals published and
				// the post is shareable. A null state, or a published post with IsShareable false,
				// opens the share dialog instead.
				if (ViewModel.ThePost.State.HasValue && ViewModel.ThePost.State.Value == PostSocStateSdo.published && ViewModel.ThePost.IsShareable)
				{
					ViewModel.ShowShareCommand.Execute();
				}
				else
				{
					ViewModel.ShowShareDialogCommand.ExecuteAsync();
				}
				return true;
			}
			else if (item.ItemId == Resource.Id.sab_menu_show_attachedfiles)
			{
				ViewModel.ShowAttachedFilesViewModelCommand.ExecuteAsync();
				return true;
			}

			// The add and remove ids both trigger the same toggle; nothing happens when
			// BookmarkInfos is null.
			if (item.ItemId == Resource.Id.sab_menu_button_addbookmark || item.ItemId == Resource.Id.sab_menu_button_removebookmark)
			{
				ViewModel.BookmarkInfos?.ToggleBookmarkingCommand.Execute();
			}

			if (item.ItemId == Resource.Id.sab_menu_go_sharelink)
			{
				ViewModel.GoToShareLinkCommand.Execute();
			}
			if (item.ItemId == Resource.Id.sab_menu_delete)
			{
				ViewModel.DeletePostCommand.Execute();
			}
			if (item.ItemId == Resource.Id.sab_menu_archive)
			{
				ViewModel.ArchivePostCommand.Execute();
			}
			if (item.ItemId == Resource.Id.sab_menu_show_sharelink)
			{
				ViewModel?.ShowShareLinkCommand.Execute();
			}

			return false;
		}

		#endregion

		#region Layout

		private void InitLayout(View view)
		{
			// Publishes MvxBackFromShareMessage first, each time the layout is initialised.
			var message = new MvxBackFromShareMessage(this);
			EltariaMvxMessenger.Instance.Publish(message);

			// Author
			ThemeHelper.FormatViewLink(view.FindViewById<TextView>(Resource.Id.fragment_generic_post_detail_author_textview));

			// Main
			ThemeHelper.FormatViewText(view.FindViewById<TextView>(Resource.Id.fragment_generic_post_detail_title_textview), TypefaceStyle.Bold, 15);
			ThemeHelper.FormatViewTextDateTime(view.FindViewById<TextView>(Resource.Id.fragment_generic_post_detail_date_textview));

			// The retweet author, date and comment views are styled only when the view model will
			// display a retweet.
			if (ViewModel.ShouldDisplayRetweet)
			{
				// Retweet
				ThemeHelper.FormatViewText(view.FindViewById<TextView>(Resource.Id.fragment_generic_post_detail_retweet_author_textview), TypefaceStyle.Bold, 15);
				ThemeHelper.FormatViewTextDateTime(view.FindViewById<TextView>(Resource.Id.fragment_generic_post_detail_retweet_date_textview));
				ThemeHelper.FormatViewText(view.FindViewById<TextView>(Resource.Id.fragment_generic_post_detail_retweet_comment_textview), TypefaceStyle.Normal, 15);
			}

			// Each helper below locates its own views in the inflated layout.
			InitMustReadButton(view);

			InitScrollView(view);

			InitExternalLink(view);

			InitTranslateButton(view);

			InitShowMoreImageGrid(view);

			InitPodcastPlayButton(view);

			// Title
			if (ViewModel.ThePost != null &&
				ViewModel.ThePost.PostSocType != PostSocTypeSdo.PODCAST_EPISODE &&
				ViewModel.ThePost.PostSocType != PostSocTypeSdo.RADIO_SHOW &&
				!string.IsNullOrEmpty(ViewModel.PostContent?.Title))
			{
				// Applies to posts that are neither podcast episodes nor radio shows and have a
				// non-empty title: the markdown title is hidden and the plain bold text title is
				// shown. In every other case both views keep their layout or binding visibility.
				view.FindViewById<BindableMarkdownView>(Resource.Id.fragment_generic_post_detail_title_markdownview_content).Visibility = ViewStates.Gone;

				view.FindViewById<TextView>(Resource.Id.fragment_generic_post_detail_title_textview).Visibility = ViewStates.Visible;
				view.FindViewById<TextView>(Resource.Id.fragment_generic_post_detail_title_textview).Text = ViewModel.PostContent?.Title;
			}
		}

		/// <summary>
		/// The layout and the play button are visible only when ShouldDisplayPodcastBtn is true and
		/// there is at least one audio file; for example, a true flag with an empty AudioFiles list
		/// hides both.
		/// </summary>
		private void InitPodcastPlayButton(View view)
		{
			var buttonLayout = view.FindViewById<RelativeLayout>(Resource.Id.fragment_generic_post_detail_play_layout);
			var playButton = view.FindViewById<ImageButton>(Resource.Id.fragment_generic_post_detail_play_button);
			if (ViewModel.ShouldDisplayPodcastBtn)
			{
				if (ViewModel.AudioFiles != null && ViewModel.AudioFiles.Count > 0)
				{
					buttonLayout.Visibility = ViewStates.Visible;
					// The shape resource is applied first so that Background is a
					// GradientDrawable, whose fill is then replaced by the theme's primary
					// background colour.
					buttonLayout.SetBackgroundResource(global::Renlaro.Eltaria.Mobile.Droid.Resource.Drawable.custom_utility_shape_btn_blue);
					(buttonLayout.Background as GradientDrawable).SetColor(ThemeService.Instance.PrimaryBackgroundColor.ToAndroidColor());
					playButton.Visibility = ViewStates.Visible;
					playButton.SetBackgroundResource(global::Renlaro.Eltaria.Mobile.Droid.Resource.Drawable.custom_utility_shape_btn_blue);
					GradientDrawable drawable = playButton.Background as GradientDrawable;
					drawable.SetColor(ThemeService.Instance.PrimaryBackgroundColor.ToAndroidColor());
					drawable.Dispose();
					// The button label comes from GlobalPlayer.TxtPlayPodcastBtn.
					view.FindViewById<TextView>(Resource.Id.fragment_generic_post_detail_play_textview).Text = GlobalPlayer.TxtPlayPodcastBtn;
				}
				else
				{
					buttonLayout.Visibility = ViewStates.Gone;
					playButton.Visibility = ViewStates.Gone;
				}
			}
			else
			{
				buttonLayout.Visibility = ViewStates.Gone;
				playButton.Visibility = ViewStates.Gone;
			}
		}

		private static void InitTranslateButton(View view)
		{
			// Tints the translate icon with the theme's button colour and styles both the
			// translate and show-original texts at size 15.
			view.FindViewById<ImageView>(Resource.Id.fragment_generic_post_detail_translate_imageview).SetColorFilter(ThemeService.Instance.ButtonsColor.ToAndroidColor());

			ThemeHelper.FormatViewText(view.FindViewById<TextView>(Resource.Id.fragment_generic_post_detail_translate_textview), TypefaceStyle.Normal, 15);
			ThemeHelper.FormatViewText(view.FindViewById<TextView>(Resource.Id.fragment_generic_post_detail_show_original_button), TypefaceStyle.Normal, 15);
		}

		private void InitShowMoreImageGrid(View view)
		{
			if (view != null)
			{
				// The grid stays hidden when the media collection is null or empty; Safe() lets a
				// null inner list count as empty. If the view model or the grid is missing,
				// nothing is changed.
				_album = view.FindViewById<ShowMoreImageGridLayoutView>(Resource.Id.fragment_generic_post_detail_show_more_image_grid_container);

				if (ViewModel != null && _album != null)
				{
					if (ViewModel.Medias != null)
					{
						if (ViewModel.Medias.Medias.Safe().Any())
						{
							// The click handler is added only here; the unconditional removal in
							// OnDestroyView has no effect when it was never added.
							_album.Click += OnAlbumClicked;
							_album.DisplayMode = ShowMoreImageGridLayoutView.DisplayModeType.GenericPostDetail;

							DisplayAlbum();
						}
						else
						{
							_album.Visibility = ViewStates.Gone;
						}
					}
					else
					{
						_album.Visibility = ViewStates.Gone;
					}
				}
			}
		}

		private static void InitExternalLink(View view)
		{
			// Tints the link icon with the button colour and styles the post link text as a link.
			view.FindViewById<ImageView>(Resource.Id.fragment_generic_post_detail_link_imageview).SetColorFilter(ThemeService.Instance.ButtonsColor.ToAndroidColor());

			ThemeHelper.FormatViewLink(view.FindViewById<TextView>(Resource.Id.fragment_generic_post_detail_post_link_textview));
		}

		private static void InitScrollView(View view)
		{
			// Paints the content scroll view with the theme's post background colour.
			NestedScrollView? _contentScrollView = view.FindViewById<NestedScrollView>(Resource.Id.fragment_generic_post_detail_post_content_scrollview);
			_contentScrollView.SetBackgroundColor(ThemeService.Instance.PostBackgroundColor.ToAndroidColor());
		}

		private static void InitMustReadButton(View view)
		{
			var mustReadButton = view.FindViewById<TextView>(Resource.Id.fragment_generic_post_detail_must_read_button);
			mustReadButton.SetTextColor(ThemeService.Instance.ButtonsTextColor.ToAndroidColor());
			// A new rounded drawable with a corner radius of 30 pixels, filled with the button
			// colour, replaces the button's background; its text uses the button text colour.
			var gradientDrawable = new GradientDrawable();
			gradientDrawable.SetCornerRadius(30);
			gradientDrawable.SetColor(ThemeService.Instance.ButtonsColor.ToAndroidColor());
			mustReadButton.Background = gradientDrawable;
		}

		#endregion
	}
}
