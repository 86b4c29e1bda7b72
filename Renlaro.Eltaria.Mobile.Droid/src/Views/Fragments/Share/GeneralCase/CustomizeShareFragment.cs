/*
 * Builds the screen where the user customizes a share for a target network: message text, tags,
 * the selected medias, an optional video preview and, for a scheduled share, a delete action.
 * OnViewModelSet hooks the view model's PropertyChanged, and OnCreateView subscribes to tag
 * messages, finds the views, wires their clicks and draws the state the view model already holds.
 * OnViewCreated then applies theme colors and fonts. Later property changes refresh the action bar
 * and switch the selected medias between an album grid and a horizontal paged RecyclerView.
 * OnDestroyView releases the views, and OnDestroy finally detaches the PropertyChanged handler.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Graphics;
using Android.Views;
using AndroidX.AppCompat.Widget;
using AndroidX.CardView.Widget;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Views;
using MvvmCross.Plugin.Messenger;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.Messenging;
using Eltaria.Mobile.Core.Messenging.SocialActions;
using Eltaria.Mobile.Core.Services.Navigation;
using Eltaria.Mobile.Core.Services.Theme;
using Eltaria.Mobile.Core.ViewModels.Medias;
using Eltaria.Mobile.Core.ViewModels.Root;
using Eltaria.Mobile.Core.ViewModels.Share.GeneralCase;
using Eltaria.Mobile.Core.ViewModels.Upload;
using AndroidX.RecyclerView.Widget;
using Android.OS;
using Android.Widget;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using Renlaro.Eltaria.Mobile.Droid.Views.Activities;
using Renlaro.Eltaria.Mobile.Droid.Views.Controls.Image;
using Renlaro.Eltaria.Mobile.Droid.Views.Controls.Carousel;
using Google.Android.Material.FloatingActionButton;
using Google.Android.Material.AppBar;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Renlaro.Eltaria.Mobile.Droid.Helpers.Adapters.StaticBindableAdapter;
using MvvmCross.DroidX.RecyclerView;
using Renlaro.Eltaria.Mobile.Droid.Services;
using Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Share.Adapters;
using static Renlaro.Eltaria.Mobile.Droid.Views.Controls.Image.ShowMoreImageGridLayoutView;
using SearchView = AndroidX.AppCompat.Widget.SearchView;
using Color = Android.Graphics.Color;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Share.GeneralCase
{
    [MvxFragmentPresentation(typeof(RootViewModel), Resource.Id.content_frame, true, 2130772005, 2130771969, 2130771968, 2130772013)]
    public class CustomizeShareFragment : OldFragmentBase<CustomizeShareViewModel>, View.IOnTouchListener
    {
        /// <summary>
        /// Set by the messenger in OnCreateView and cleared in OnDestroyView. It is passed by ref
        /// both times so the messenger can write the field itself.
        /// </summary>
        private MvxSubscriptionToken _shareTagClickedToken;

        protected override int FragmentId => Resource.Layout.CustomizeShareView;
        /// <summary>
        /// The selected menu entry is resolved from its name through a string extension rather than
        /// taken from a resource constant.
        /// </summary>
        protected override int SelectedMenuEntryId => Extensions.StringExtensions.GetMenuEntryViewId("MenuEntryHome");

        private ShowMoreImageGridLayoutView _album;
        private RecyclerView _selectedMedias;
        private EditText _editText;
        private TextView _modeLabel;
        private FrameLayout _modeLabelLayout;
        private CardView _shareableLayout;
        /// <summary>
        /// Created lazily by DisplaySelectedMediasAsCarousel and then reused, so each redraw can
        /// remove the same decoration instance before adding it again.
        /// </summary>
        LinePagerIndicatorDecoration _pagerDecoration;
        PagerSnapHelper _pagerSnapHelper;

        /// <summary>
        /// The result comes straight from CancelScheduledShare, so the view model decides what the
        /// back press returns.
        /// </summary>
        public override bool OnBackPressed()
        {
            return ViewModel.CancelScheduledShare();
        }

        public override void OnViewModelSet()
        {
            // The handler is attached before base.OnViewModelSet runs, so property changes raised
            // during base setup already reach it.
            ViewModel.PropertyChanged += ViewModelPropertyChangedImpl;
            base.OnViewModelSet();
        }

        public override void OnDestroy()
        {
            // The handler is detached here rather than in OnDestroyView, so it stays attached
            // while no view exists. The SelectedMedias branch therefore checks _selectedMedias,
            // which OnDestroyView sets to null.
            ViewModel.PropertyChanged -= ViewModelPropertyChangedImpl;
            base.OnDestroy();
        }

        private void ViewModelPropertyChangedImpl(object sender, System.ComponentModel.PropertyChangedEventArgs propertyChangedEventArgs)
        {
            // Each block below compares the property name to a different name, so at most one
            // block acts on a given event.
            if (propertyChangedEventArgs.PropertyName == nameof(ViewModel.DisplayedScheduleInfo))
            {
                // With schedule info present the action bar shows the share/delete button. When
                // the info becomes null, every action bar item is hidden.
                if (ViewModel.DisplayedScheduleInfo != null)
                {
                    var formattedActionBar = new EltariaActionBarBuilder().ShowShareDeleteButton(true).Build();
                    ((RootActivity)Activity).FormatEltariaMenu(formattedActionBar);
                }
                else
                {
                    var formattedActionBar = new EltariaActionBarBuilder().HideAll().Build();
                    ((RootActivity)Activity).FormatEltariaMenu(formattedActionBar);
                }
            }

            // Only a change to true is handled. A change back to false leaves the cross indicator
            // in place.
            if (propertyChangedEventArgs.PropertyName == nameof(ViewModel.IsFirstStep) && ViewModel.IsFirstStep)
            {
                ((MvxActivity)Activity).SupportActionBar.SetHomeAsUpIndicator(Resource.Drawable.action_cross);
            }

            if (propertyChangedEventArgs.PropertyName == nameof(ViewModel.SelectedMedias) && _selectedMedias != null)
            {
                _selectedMedias.Visibility = ViewStates.Visible;
                // A new adapter is built for each new SelectedMedias value. The old adapter's
                // Click is unhooked first, so a replaced adapter cannot keep triggering
                // SelectMediasCommand.
                if (ViewModel.SelectedMedias.Safe().Any())
                {
                    var adapter = new SelectedShareableMediaRecyclerAdapter(ViewModel.SelectedMedias);
                    var oldAdpater = (SelectedShareableMediaRecyclerAdapter) _selectedMedias.GetAdapter();
                    if (oldAdpater != null)
                    {
                        oldAdpater.Click -= SelectedMediasClick;
                    }
                    adapter.Click += SelectedMediasClick;

                    // A CAROUSEL display mode draws the album grid, and any other mode draws the
                    // paged RecyclerView. With no mode selected, the RecyclerView stays visible as
                    // set above and only its adapter changes.
                    if (ViewModel.SelectedDisplayMode != null)
                    {
                        if (ViewModel.SelectedDisplayMode.DisplayMode == global::Eltaria.DataObject.Post.Share.ShareOption.MediasDisplayModeSdo.CAROUSEL)
                        {
                            DisplaySelectedMediasAsAlbum();
                        }
                        else
                        {
                            DisplaySelectedMediasAsCarousel();
                        }
                    }

                    // Passing false means the existing item views are not forcibly removed and
                    // recycled during the swap. The adapter is swapped in album mode too, so the
                    // hidden RecyclerView holds current data if the mode later flips.
                    _selectedMedias.SwapAdapter(adapter, false);
                }
                else
                {
                    // An empty or null media list hides both presentations.
                    _selectedMedias.Visibility = ViewStates.Gone;
                    _album.Visibility = ViewStates.Gone;
                }
            }

            // Runs only when exactly two display modes exist. With two modes and at least one
            // media, the switch label appears and the presentation is redrawn. With two modes and
            // no media, both presentations are hidden. With one mode or none, nothing changes.
            if (propertyChangedEventArgs.PropertyName == nameof(ViewModel.SelectedDisplayMode) && ViewModel.MediaDisplayModes.Safe().Count() == 2 && ViewModel.SelectedDisplayMode != null)
            {
                if (ViewModel.SelectedMedias.Safe().Any())
                {
                    _modeLabelLayout.Visibility = ViewStates.Visible;
                    _modeLabel.Text = ViewModel.SelectedDisplayMode.GetSwitchModeFullLabel();
                    if (ViewModel.SelectedDisplayMode.DisplayMode == global::Eltaria.DataObject.Post.Share.ShareOption.MediasDisplayModeSdo.CAROUSEL)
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

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // Subscribed on the main thread, so ShareTagClickedMessageReceived can touch the
            // EditText directly.
            EltariaMvxMessenger.Instance.SubscribeOnMainThread<ShareTagClickedMessage>(ref _shareTagClickedToken, ShareTagClickedMessageReceived);

            var view = base.OnCreateView(inflater, container, savedInstanceState);
            AppLogger.Instance.TrackView(this);

            _editText = view.FindViewById<EditText>(Resource.Id.text);
            // The fragment is the touch listener, so OnTouch can stop parents from stealing scroll
            // gestures from this field.
            _editText.SetOnTouchListener(this);

            var fab = view.FindViewById<FloatingActionButton>(Resource.Id.btnPreview);
            fab.FormatFab();

            _selectedMedias = view.FindViewById<RecyclerView>(Resource.Id.selectedMedias);

            _album = view.FindViewById<ShowMoreImageGridLayoutView>(Resource.Id.album);
            // Album clicks open media selection, just like clicks on carousel items.
            if (_album != null)
            {
                _album.Click += SelectedMediasClick;
                _album.DisplayMode = DisplayModeType.Share;
            }

            _modeLabel = view.FindViewById<TextView>(Resource.Id.modeLabel);
            _modeLabelLayout = view.FindViewById<FrameLayout>(Resource.Id.modeLabelLayout);
            _modeLabelLayout.Click += ModeLabelClicked;

            // PropertyChanged only reports later changes, and a recreated view may face a view
            // model that already holds values. The code below therefore repeats the handler's
            // label and presentation logic for the initial state.
            if (ViewModel != null)
            {
                if (ViewModel.MediaDisplayModes.Safe().Count() == 2 && ViewModel.SelectedDisplayMode != null)
                {
                    _modeLabelLayout.Visibility = ViewStates.Visible;
                    _modeLabel.Text = ViewModel.SelectedDisplayMode.GetSwitchModeFullLabel();
                }
            }

            if (ViewModel != null && ViewModel.SelectedMedias.Safe().Any() && ViewModel.SelectedDisplayMode != null)
            {
                if (ViewModel.SelectedDisplayMode.DisplayMode == global::Eltaria.DataObject.Post.Share.ShareOption.MediasDisplayModeSdo.CAROUSEL)
                {
                    DisplaySelectedMediasAsAlbum();
                }
                else
                {
                    DisplaySelectedMediasAsCarousel();
                }
            }

            // The video preview card is wired only when the view model asks for it. Otherwise
            // _shareableLayout stays null, which OnDestroyView checks for.
            if (ViewModel != null && ViewModel.ShouldDisplayVideoPreview)
            {
                if (ViewModel.ShareableVideoThumbnail != null)
                {
                    var image = view.FindViewById<ImageView>(Resource.Id.videoThumbnail);
                    // Glide loads the thumbnail into the image view, using the current fragment or
                    // falling back to the context as the helper's name indicates.
                    GlideHelper
                        .WithCurrentFragmentOrDefaultContext(Context)
                        .Load(ViewModel.ShareableVideoThumbnail)
                        .Into(image);
                }

                _shareableLayout = view.FindViewById<CardView>(Resource.Id.shareablePreviewLayout);
                _shareableLayout.Click += ShareablePreviewClicked;
            }

            return view;
        }

        /// <summary>
        /// The video is first offered to OpenMediaVideoInAppOrDefault. Only when that returns false
        /// is the gallery opened, with a one-item list in full-screen-only mode plus download and
        /// YouTube buttons.
        /// </summary>
        private async void ShareablePreviewClicked(object sender, EventArgs e)
        {
            if (ViewModel != null && ViewModel.ShouldDisplayVideoPreview && ViewModel.ShareableVideo != null && !EltariaTools.Instance.OpenMediaVideoInAppOrDefault((Android.App.Activity)Context, ViewModel.ShareableVideo))
            {
                var videos = new List<EltariaMediaVideoViewModel>();
                videos.Add(ViewModel.ShareableVideo);

                await NavigationService.Instance.Navigate<MediaGalleryViewModel, MediaGalleryViewModel.Navigation>(new MediaGalleryViewModel.Navigation(videos, new MediaGalleryParametersBuilder().FullScreenOnly(true).ShowDownloadButton(true).ShowOpenYoutubeButton(true).Build()));
            }
        }

        /// <summary>
        /// The toggle runs only when a mode is selected. If the command changes
        /// SelectedDisplayMode, the PropertyChanged handler updates the label and redraws the
        /// medias.
        /// </summary>
        private async void ModeLabelClicked(object sender, EventArgs e)
        {
            if (ViewModel != null)
            {
                if (ViewModel.SelectedDisplayMode != null)
                {
                    await ViewModel.ToggleDisplayMode.ExecuteAsync();
                }
            }
        }

        private void DisplaySelectedMediasAsAlbum()
        {
            _selectedMedias.Visibility = ViewStates.Gone;
            _album.Visibility = ViewStates.Visible;
            // The grid is made square from the screen width. On a screen 1080 pixels wide, the
            // album becomes 1080 pixels tall.
            _album.LayoutParameters.Height = _album.Context.Resources.DisplayMetrics.WidthPixels;
            // OnViewRecycled is called before every rebind, because this method runs again on each
            // mode switch or media change.
            _album.OnViewRecycled();
            // Each selected media is wrapped in a new EltariaMediaImageViewModel whose first
            // argument is null, giving the grid the type it binds.
            _album.BindMedias(ViewModel.SelectedMedias.Select(s => new EltariaMediaImageViewModel(null, s)).ToList());
        }

        private void DisplaySelectedMediasAsCarousel()
        {
            _selectedMedias.Visibility = ViewStates.Visible;
            _album.Visibility = ViewStates.Gone;

            // Uses the same square sizing as the album: the height equals the screen width in
            // pixels.
            _selectedMedias.LayoutParameters.Height = _selectedMedias.Context.Resources.DisplayMetrics.WidthPixels;

            // An adapter is created only when none is set yet. The property-changed path swaps
            // adapters itself.
            if (_selectedMedias.GetAdapter() == null)
            {
                var adapter = new SelectedShareableMediaRecyclerAdapter(ViewModel.SelectedMedias);
                adapter.Click += SelectedMediasClick;
                _selectedMedias.SetAdapter(adapter);
            }

            //focus current item to the center of the recyclerview on dragging end
            if (_pagerSnapHelper == null)
            {
                _pagerSnapHelper = new PagerSnapHelper();
            }
            //add the focus indicator 
            if (_pagerDecoration == null)
            {
                _pagerDecoration = new LinePagerIndicatorDecoration(false);
            }

            // A new horizontal layout manager is set on every call, replacing any previous one.
            _selectedMedias.SetLayoutManager(new CatchExceptionLinearLayoutManager(Context, LinearLayoutManager.Horizontal, false));
            // The snap helper is attached on every call. PagerSnapHelper treats reattaching to the
            // same RecyclerView as a no-op, so repeated calls are harmless.
            _pagerSnapHelper.AttachToRecyclerView(_selectedMedias);
            // Removing the decoration before adding it keeps exactly one indicator. Adding the
            // same decoration twice would draw it twice.
            _selectedMedias.RemoveItemDecoration(_pagerDecoration);
            _selectedMedias.AddItemDecoration(_pagerDecoration);
        }

        private void SelectedMediasClick(object sender, EventArgs e)
        {
            if (ViewModel != null)
            {
                // Album clicks and carousel item clicks both reach this method.
                ViewModel.SelectMediasCommand.Execute();
            }
        }

        private void ShareTagClickedMessageReceived(ShareTagClickedMessage message)
        {
            // The tag text is appended after a space; for example, a tag "sun" turns "Hello" into
            // "Hello sun". View?. makes a message that arrives without a view do nothing.
            View?.FindViewById<EditText>(Resource.Id.text).Append(" " + message.Tag.Text);
        }

        public override void OnDestroyView()
        {
            // The subscription is removed first, so no tag message can reach views that are about
            // to be released.
            EltariaMvxMessenger.Instance.Unsubscribe<ShareTagClickedMessage>(ref _shareTagClickedToken);

            // Each view's handlers are unhooked before Dispose, and each field is then nulled so
            // later callbacks see null instead of a released wrapper.
            var adapter = (SelectedShareableMediaRecyclerAdapter) _selectedMedias.GetAdapter();
            if (adapter != null)
            {
                adapter.Click -= SelectedMediasClick;
            }
            _selectedMedias.SetAdapter(null);
            _selectedMedias.Dispose();
            _selectedMedias = null;

            // For the album only the click handler is removed here.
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

            base.OnDestroyView();
        }

        protected override void SetSupportActionBarTitle()
        {
            ((RootActivity) Activity).SetSupportActionBarTitle(ViewModel.TargetNetwork.ToString().ToFirstLetterUpperCase());
        }

        public override void OnStart()
        {
            base.OnStart();

            // The action bar state is reapplied each time the fragment starts, because the
            // PropertyChanged handler only reacts to later changes. This block only shows the
            // delete button and never hides it.
            if (ViewModel.DisplayedScheduleInfo != null)
            {
                var formattedActionBar = new EltariaActionBarBuilder().ShowShareDeleteButton(true).Build();
                ((RootActivity)Activity).FormatEltariaMenu(formattedActionBar);
            }

            if (ViewModel.IsFirstStep)
            {
                ((MvxActivity)Activity).SupportActionBar.SetHomeAsUpIndicator(Resource.Drawable.action_cross);
            }
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            // Every menu item reports as handled because the method always returns true. Only the
            // share/delete item runs DeleteScheduleCommand, with a null parameter.
            switch (item.ItemId)
            {
                case Resource.Id.menuItem_ShareOrDelete:
                    this.ViewModel.DeleteScheduleCommand.Execute(null);
                    break;
                default:
                    break;
            }
            return true;
        }

        public bool OnTouch(View v, MotionEvent e)
        {
            // While the focused field holds non-whitespace text, parents are asked not to
            // intercept the touch, so the field can scroll its own content.
            if (_editText.HasFocus && _editText.Text.IsNotNullOrWhiteSpace())
            {
                v.Parent.RequestDisallowInterceptTouchEvent(true);
                // Masking removes the pointer-index bits, so a second finger's pointer-down
                // compares as a plain action value.
                var action = (MotionEventActions)e.Action & MotionEventActions.Mask;
                if (action == MotionEventActions.Scroll)
                {
                    // For a Scroll action (a generic motion such as a wheel scroll), interception
                    // is allowed again so the parent can scroll.
                    v.Parent.RequestDisallowInterceptTouchEvent(false);
                }
            }
            // Returning false lets the EditText still handle the touch itself, for cursor
            // placement and focus.
            return false;
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            // Without a view, InitLayout is skipped, because it looks up every styled child
            // through View.
            if (view == null)
            {
                return;
            }

            this.InitLayout();
        }

        /// <summary>
        /// Applies theme colors and font styles to every styled part of the layout. Each lookup
        /// expects its id to exist in CustomizeShareView.
        /// </summary>
        private void InitLayout()
        {
            View.FindViewById<AndroidX.CoordinatorLayout.Widget.CoordinatorLayout>(Resource.Id.coordinatorLayout).SetBackgroundColor(ThemeService.Instance.ViewsBackgroundColor.ToAndroidColor());
            View.FindViewById<CollapsingToolbarLayout>(Resource.Id.collapsing_toolbar_layout).SetBackgroundColor(ThemeService.Instance.ViewsBackgroundColor.ToAndroidColor());
            View.FindViewById<LinearLayout>(Resource.Id.coordinator_fragment_root).SetBackgroundColor(ThemeService.Instance.ViewsBackgroundColor.ToAndroidColor());

            View.FindViewById<TextView>(Resource.Id.share_tags).FormatViewText(TypefaceStyle.Bold, 15);
            View.FindViewById<TextView>(Resource.Id.share_customize).FormatViewText(TypefaceStyle.Bold, 15);
            View.FindViewById<ImageView>(Resource.Id.addTagsBtn).SetColorFilter(ThemeService.Instance.ButtonsColor.ToAndroidColor());
            View.FindViewById<TextView>(Resource.Id.tags_list).FormatViewTitle(17);
            View.FindViewById<EditText>(Resource.Id.text).FormatViewEdit();
            View.FindViewById<TextView>(Resource.Id.past_tags).FormatViewText(TypefaceStyle.Bold, 15);

            var rvPastTags = View.FindViewById<MvxRecyclerView>(Resource.Id.pastTags);
            // The past tags list gets a static bindable adapter built from the binding context and
            // the per-layout formatting set below.
            rvPastTags.Adapter = new StaticBindableRecyclerAdapter(BindingContext as IMvxAndroidBindingContext, GetTagsStaticBindingSet());

            View.FindViewById<TextView>(Resource.Id.share_advanced).FormatViewText(TypefaceStyle.Bold, 15);
            View.FindViewById<ImageView>(Resource.Id.share_advanced_arrow).SetColorFilter(ThemeService.Instance.ButtonsColor.ToAndroidColor());
            View.FindViewById<TextView>(Resource.Id.share_advanced_animated_text).FormatViewText(TypefaceStyle.Normal, 13);
            View.FindViewById<TextView>(Resource.Id.share_advanced_albums_label).FormatViewText(TypefaceStyle.Normal, 15);
            View.FindViewById<TextView>(Resource.Id.share_advanced_album_label).FormatViewText(TypefaceStyle.Bold, 15);
            View.FindViewById<AppCompatCheckBox>(Resource.Id.share_advanced_album_new_title_radio).FormatViewCheckBox();
            View.FindViewById<TextView>(Resource.Id.share_advanced_album_new_title).FormatViewText(TypefaceStyle.Normal, 15);
            View.FindViewById<TextView>(Resource.Id.share_advanced_albums_none_label).FormatViewText(TypefaceStyle.Bold, 15);
            View.FindViewById<CardView>(Resource.Id.share_advanced_albums_search_view).SetCardBackgroundColor(ThemeService.Instance.WallBackgroundColor.ToAndroidColor());
            View.FindViewById<TextView>(Resource.Id.animatedServers).FormatViewText(TypefaceStyle.Normal, 15);
            View.FindViewById<TextView>(Resource.Id.time).FormatViewTextDateTime();
            View.FindViewById<ImageView>(Resource.Id.datetime).SetColorFilter(ThemeService.Instance.ButtonsColor.ToAndroidColor());
            View.FindViewById<TextView>(Resource.Id.schedule).FormatViewText(TypefaceStyle.Normal, 15);
            View.FindViewById<TextView>(Resource.Id.share_settings).FormatViewText(TypefaceStyle.Normal, 15);
            View.FindViewById<TextView>(Resource.Id.share_settings_title).FormatViewText(TypefaceStyle.Bold, 15);
            View.FindViewById<TextView>(Resource.Id.share_match_label).FormatViewLink();
            View.FindViewById<TextView>(Resource.Id.tags).FormatViewText(TypefaceStyle.Normal, 15);
            View.FindViewById<TextView>(Resource.Id.match).FormatViewText(TypefaceStyle.Bold, 15);
            View.FindViewById<TextView>(Resource.Id.label).FormatViewText(TypefaceStyle.Italic, 15);
        }

        private IDictionary<int, StaticBindingSet> GetTagsStaticBindingSet()
        {
            // Maps each item layout id to the formatting steps applied to that item's child views.
            // Its one entry makes the name TextView of item_past_share_tag render as a link.
            var staticBindingSets = new Dictionary<int, StaticBindingSet>();

            //Tag
            var tagStaticBindingSet = new StaticBindingSet();
            tagStaticBindingSet.Bind<TextView>(Resource.Id.name).Do((textView) => { textView.FormatViewLink(); });
            staticBindingSets.Add(Resource.Layout.item_past_share_tag, tagStaticBindingSet);

            return staticBindingSets;
        }
    }
}
