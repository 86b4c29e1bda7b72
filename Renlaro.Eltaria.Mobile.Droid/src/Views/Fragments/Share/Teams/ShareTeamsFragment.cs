/*
 * Drives the screen for sharing a post to a Teams target. The user either picks from a paged list
 * of recent chats or chooses a team and then a channel from two spinners. View model property
 * changes flow into ViewModelPropertyChangedImpl, which restyles the two toggle buttons, resets or
 * refills the spinners and rebuilds the menu. User input flows back as view model commands or as
 * direct writes to SelectedTeam and SelectedChannel. OnViewModelSet subscribes to the view model
 * and OnDestroy unsubscribes. InitLayout needs the created View, so it runs from OnViewCreated,
 * and the comment box feeds both the mandatory-comment label and MentionBox.
 */
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Text;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using AndroidX.CardView.Widget;
using Renlaro.Eltaria.Mobile.Droid.Helpers.Adapters.StaticBindableAdapter;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Renlaro.Eltaria.Mobile.Droid.Helpers.BackCallbacks;
using Renlaro.Eltaria.Mobile.Droid.Listeners;
using Renlaro.Eltaria.Mobile.Droid.Views.Activities;
using Renlaro.Eltaria.Mobile.Droid.Views.Controls.Share;
using Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Base;
using MvvmCross.DroidX.RecyclerView;
using Google.Android.Material.FloatingActionButton;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding.Views;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using Eltaria.DataObject.MicrosoftTeams;
using Eltaria.DataObject.SocialNetwork;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Core.Controls.MentionBox;
using Eltaria.Mobile.Core.ViewModels.Root;
using Eltaria.Mobile.Core.ViewModels.Share.Base;
using Eltaria.Mobile.Core.ViewModels.Share.Teams;
using Eltaria.Mobile.Theme;
using System.Windows.Input;
using MvvmCross.Commands;
using System.Threading.Tasks;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Share.Teams
{
    /// <summary>
    /// Presents the fragment inside the RootViewModel host's contentRootLayout with fade and slide
    /// animations. The back stack is popped inclusively.
    /// </summary>
    [MvxFragmentPresentation(typeof(RootViewModel), Resource.Id.contentRootLayout, true, Resource.Animation.abc_fade_in, Resource.Animation.abc_fade_out, Resource.Animation.abc_slide_out_bottom, Resource.Animation.abc_slide_out_top, int.MinValue, null, false, null, "", MvxPopBackStack.Inclusive, false)]
    [Register("Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Share.Teams.CustomizeTwitterShareFragment")]
    public class ShareTeamsFragment : FragmentBase<ShareTeamsViewModel>, ITextWatcher, View.IOnTouchListener
    {
        /// <summary>
        /// Layout inflated by the base fragment for this screen.
        /// </summary>
        protected override int FragmentId => Resource.Layout.fragment_share_teams;

        /// <summary>
        /// Marks the home entry as the selected menu entry while this fragment is shown.
        /// </summary>
        protected override int SelectedMenuEntryId => Renlaro.Eltaria.Mobile.Droid.Extensions.StringExtensions.GetMenuEntryViewId("MenuEntryHome");

        /// <summary>
        /// Comment box, assigned in InitLayout, read by OnTouch and released in OnDestroy.
        /// </summary>
        EditText _editText;

        /// <summary>
        /// Paging listener on the targets list, created in InitLayout and disposed in OnDestroy.
        /// </summary>
        TeamsTargetsOnScrollListener _scrollListener;
        /// <summary>
        /// Lets TeamSpinner_ItemSelected ignore the first selection event, which a spinner raises
        /// when it first gets items. Once cleared it stays false for the life of this instance.
        /// </summary>
        bool isTeamSpinnerFirstInit = true;

        public ShareTeamsFragment()
        {

        }

        /// <summary>
        /// Removing before adding keeps a single subscription, so a repeated OnViewModelSet does
        /// not run the handler twice per change.
        /// </summary>
        public override void OnViewModelSet()
        {
            ViewModel.PropertyChanged -= ViewModelPropertyChangedImpl;
            ViewModel.PropertyChanged += ViewModelPropertyChangedImpl;
            base.OnViewModelSet();
        }


        /// <summary>
        /// Drops the paging listener, the comment box reference and the view model subscription, so
        /// later property changes no longer reach a destroyed view.
        /// </summary>
        public override void OnDestroy()
        {
            if (_scrollListener != null)
            {
                _scrollListener.Dispose();
                _scrollListener = null;
            }

            _editText = null;

            ViewModel.PropertyChanged -= ViewModelPropertyChangedImpl;

            base.OnDestroy();
        }

        /// <summary>
        /// Routes view model changes to UI updates by property name. Several names can match one
        /// event, and each branch is tested on its own.
        /// </summary>
        private void ViewModelPropertyChangedImpl(object sender, System.ComponentModel.PropertyChangedEventArgs propertyChangedEventArgs)
        {
            if (propertyChangedEventArgs.PropertyName == nameof(ShareTeamsViewModel.IsRecentChatView))
            {
                // Restyles the toggle buttons first, so they match the new mode whichever way it
                // switched.
                UpdateBtnsUi();
                // When entering the recent chat mode, both spinners go back to their first row and
                // the Teams and Targets collections are emptied. The next team and channel pick
                // then starts from nothing.
                if (ViewModel.IsRecentChatView)
                {
                    View.FindViewById<MvxSpinner>(Resource.Id.teamsSpinner).SetSelection(0);
                    View.FindViewById<MvxSpinner>(Resource.Id.channelsSpinner).SetSelection(0);
                    ViewModel.Targets.Clear();
                    ViewModel.Teams.Clear();
                }
            }

            if (propertyChangedEventArgs.PropertyName == nameof(ShareTeamsViewModel.DisplayedScheduleInfo))
            {
                UpdateMenu();
            }

            // Either a new team selection or a changed team list may need the spinner wired.
            // InitTeamSpinner only assigns items while the spinner has none.
            if (propertyChangedEventArgs.PropertyName == nameof(ShareTeamsViewModel.SelectedTeam) || propertyChangedEventArgs.PropertyName == nameof(ShareTeamsViewModel.Teams))
            {
                InitTeamSpinner();
            }

            if (propertyChangedEventArgs.PropertyName == nameof(ShareTeamsViewModel.SelectedChannel) || propertyChangedEventArgs.PropertyName == nameof(ShareTeamsViewModel.Targets))
            {
                // The channel spinner is only refreshed in the team/channel mode. In the recent
                // chat mode, Targets holds the chat list instead.
                if (!ViewModel.IsRecentChatView)
                    InitChannelSpinner();
            }


        }


        /// <summary>
        /// Inflation is left entirely to the base fragment, which uses FragmentId.
        /// </summary>
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = base.OnCreateView(inflater, container, savedInstanceState);

            return view;
        }

        /// <summary>
        /// Titles the action bar with the display name of the view model's target network.
        /// </summary>
        protected override void SetSupportActionBarTitle()
        {
            ((RootActivity)Activity).SetSupportActionBarTitle(ViewModel.TargetNetwork.GetDisplayName());
        }

        /// <summary>
        /// Sets the chevron as the up indicator each time the fragment starts.
        /// </summary>
        public override void OnStart()
        {
            base.OnStart();

            ((global::MvvmCross.Platforms.Android.Views.MvxActivity)Activity).SupportActionBar.SetHomeAsUpIndicator(Resource.Drawable.ic_app_chevron_left_24dp);

        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            // Nothing to wire when no view was created.
            if (view == null)
                return;

            // The back callback is tied to ViewLifecycleOwner, so the dispatcher removes it when
            // this view is destroyed. A recreated view registers a new one.
            if (Activity is RootActivity rootActivity)
            {
                _onBackPressedCallback = new BaseViewModelCloseBackPressedCallback(ViewModel);
                rootActivity.OnBackPressedDispatcher.AddCallback(ViewLifecycleOwner, _onBackPressedCallback);
            }

            // Runs after the base setup, so View and BindingContext are available to InitLayout.
            InitLayout();
        }

        /// <summary>
        /// Wires handlers and applies theme colours to every control in the layout. It reads View
        /// throughout and so must run only once the view exists.
        /// </summary>
        private void InitLayout()
        {
            // Each handler is removed before being added, so re-running the layout setup never
            // attaches duplicates.
            View.FindViewById<RelativeLayout>(Resource.Id.chatBtn).Click -= ChatBtn_Click;
            View.FindViewById<RelativeLayout>(Resource.Id.chatBtn).Click += ChatBtn_Click;
            View.FindViewById<RelativeLayout>(Resource.Id.teamsChannelsBtn).Click -= TeamsChannelsBtn_Click;
            View.FindViewById<RelativeLayout>(Resource.Id.teamsChannelsBtn).Click += TeamsChannelsBtn_Click;

            UpdateBtnsUi();


            var listTeamsTargets = View.FindViewById<MvxRecyclerView>(Resource.Id.targetsListView);
            // The static binding set styles each recent chat row. Tapping a row goes through
            // TargetRecentChatItemClick and sets SelectedChannel.
            listTeamsTargets.Adapter = new StaticBindableRecyclerAdapter((BindingContext as IMvxAndroidBindingContext), GetTargetStaticBindingSet());
            listTeamsTargets.Adapter.ItemClick = TargetRecentChatItemClick;

            // The listener runs LoadNextDatasCommand to append the next page of targets to the
            // list.
            _scrollListener = new TeamsTargetsOnScrollListener(async () => await ViewModel.LoadNextDatasCommand.ExecuteAsync(null));
            listTeamsTargets?.AddOnScrollListener(_scrollListener);

            ThemeHelper.FormatRecyclerViewDefaultItemDecoration(listTeamsTargets, 1, ThemeService.Instance.ListSeparatorColor);
            View.FindViewById<EditText>(Resource.Id.customizeShareRecentChatSearchBar).SetTextColor(ThemeService.Instance.EditForegroundColor.ToAndroidColor());
            // Each themed control fetches its own copy of the whitebox drawable and tints it with
            // the placeholder colour before it is used as a background.
            var searchBarDrawable = Context.GetDrawable(Resource.Drawable.custom_whitebox);
            searchBarDrawable.SetTint((int)ThemeService.Instance.EditPlaceholderColor.ToAndroidColor());
            View.FindViewById<EditText>(Resource.Id.customizeShareRecentChatSearchBar).Background = searchBarDrawable;
            // Tapping the search bar clears the channel selection.
            View.FindViewById<EditText>(Resource.Id.customizeShareRecentChatSearchBar).Click -= ShareTeamsFragment_Click;
            View.FindViewById<EditText>(Resource.Id.customizeShareRecentChatSearchBar).Click += ShareTeamsFragment_Click;

            ThemeHelper.FormatSpinner(View.FindViewById<MvxSpinner>(Resource.Id.teamsSpinner));

            View.FindViewById<TextView>(Resource.Id.customizeShareRecentChatSearchTextBarTitle).SetBackgroundColor(ThemeService.Instance.ViewsBackgroundColor.ToAndroidColor());
            View.FindViewById<TextView>(Resource.Id.customizeShareRecentChatSearchTextBarTitle).SetTextColor(ThemeService.Instance.ViewsForegroundColor.ToAndroidColor());

            searchBarDrawable = Context.GetDrawable(Resource.Drawable.custom_whitebox);
            searchBarDrawable.SetTint((int)ThemeService.Instance.EditPlaceholderColor.ToAndroidColor());
            View.FindViewById<MvxSpinner>(Resource.Id.teamsSpinner).Background = searchBarDrawable;

            ThemeHelper.FormatSpinner(View.FindViewById<MvxSpinner>(Resource.Id.channelsSpinner));
            View.FindViewById<TextView>(Resource.Id.customizeShareChannelListHeaderTextBar).SetBackgroundColor(ThemeService.Instance.ViewsBackgroundColor.ToAndroidColor());
            View.FindViewById<TextView>(Resource.Id.customizeShareChannelListHeaderTextBar).SetTextColor(ThemeService.Instance.ViewsForegroundColor.ToAndroidColor());

            searchBarDrawable = Context.GetDrawable(Resource.Drawable.custom_whitebox);
            searchBarDrawable.SetTint((int)ThemeService.Instance.EditPlaceholderColor.ToAndroidColor());
            View.FindViewById<MvxSpinner>(Resource.Id.channelsSpinner).Background = searchBarDrawable;


            var headerLayout = View.FindViewById<RelativeLayout>(Resource.Id.customizeShareCommentHeaderLayout);
            headerLayout.SetBackgroundColor(ThemeService.Instance.ViewsBackgroundColor.ToAndroidColor());
            ThemeHelper.FormatViewTitle(View.FindViewById<TextView>(Resource.Id.customizeShareCommentHeaderTextView));

            // The comment box gets this fragment as its touch listener for nested scrolling and as
            // its text watcher for length checks and mentions.
            _editText = View.FindViewById<EditText>(Resource.Id.customizeShareCommentEditText);
            _editText.SetOnTouchListener(this);
            _editText.AddTextChangedListener(this);
            ThemeHelper.FormatViewEdit(_editText);

            var commentMandatoryLabel = View.FindViewById<TextView>(Resource.Id.customizeShareCommentMandatoryLabel);
            // Sets the initial label state from the bound comment, counting a null comment as
            // length 0.
            SetRemainingCharsColor(ViewModel.Comment?.Length ?? 0, commentMandatoryLabel);


            ThemeHelper.FormatViewText(View.FindViewById<TextView>(Resource.Id.customizeShareConfigurationGroupBlogField), TypefaceStyle.Bold);

            // Tag rows use their own binding set, which styles each tag as a link.
            var listTags = View.FindViewById<MvxRecyclerView>(Resource.Id.tagsListView);
            listTags.Adapter = new StaticBindableRecyclerAdapter((BindingContext as IMvxAndroidBindingContext), GetTagsStaticBindingSet());
            
            
            ThemeHelper.FormatViewText(View.FindViewById<TextView>(Resource.Id.customizeShareTagsLabel));
            ThemeHelper.FormatViewText(View.FindViewById<TextView>(Resource.Id.customizeShareConfigurationGlobalText), TypefaceStyle.Bold);

            ThemeHelper.FormatViewCheckBox(View.FindViewById<AppCompatCheckBox>(Resource.Id.customizeShareCommentCheckbox));
            ThemeHelper.FormatViewText(View.FindViewById<TextView>(Resource.Id.customizeShareOptionsCheckboxLabel));
            ThemeHelper.FormatViewText(View.FindViewById<TextView>(Resource.Id.customizeShareConfigurationPostAs), TypefaceStyle.Bold);

            var content = View.FindViewById<CardView>(Resource.Id.customizeRecentChatCardViewContent);
            content.SetCardBackgroundColor((int)ThemeService.Instance.WallBackgroundColor.ToAndroidColor());
            ThemeHelper.FormatViewText(View.FindViewById<TextView>(Resource.Id.customizeShareContentTextView));
            ThemeHelper.FormatViewTextDateTime(View.FindViewById<TextView>(Resource.Id.customizeShareContentBottomMetadatasTextView));

            ThemeHelper.FormatFab(View.FindViewById<FloatingActionButton>(Resource.Id.floatingSendButton));
            // The AI button is optional in the layout. When present, it receives the view model's
            // label and its content request method.
            var aiButton = View.FindViewById<AIShareButton>(Resource.Id.aiShareButton);
            aiButton?.InitFromParent(ViewModel.GeneratedAILabel, ViewModel.RequestGeneratedAIContent);
        }

        /// <summary>
        /// Styles the two buttons as a segmented toggle. The active mode's button gets ButtonsColor
        /// with ButtonsTextColor on its label and icon, and the other gets ViewsBackgroundColor
        /// with ViewsForegroundColor.
        /// </summary>
        private void UpdateBtnsUi()
        {

            if (ViewModel.IsRecentChatView)
            {
                // bouton de gauche  : ChatBtn
                var chatBtnDrawable = new GradientDrawable();
                // Eight radii are four corners times an x and y value, so every corner is rounded
                // by 45 pixels.
                chatBtnDrawable.SetCornerRadii(new float[] { 45, 45, 45, 45, 45, 45, 45, 45 });
                chatBtnDrawable.SetColor(ThemeService.Instance.ButtonsColor.ToAndroidColor());
                View.FindViewById<RelativeLayout>(Resource.Id.chatBtn).Background = chatBtnDrawable;
                ThemeHelper.FormatViewButton(View.FindViewById<TextView>(Resource.Id.chatLabel), ThemeService.Instance.ButtonsColor, ThemeService.Instance.ButtonsTextColor);
                View.FindViewById<ImageView>(Resource.Id.chatIcon).SetColorFilter(ThemeService.Instance.ButtonsTextColor.ToAndroidColor());

                // bouton de droite  : Teams channels
                ThemeHelper.FormatViewButton(View.FindViewById<TextView>(Resource.Id.teamsChannelsLabel), ThemeService.Instance.ViewsBackgroundColor, ThemeService.Instance.ViewsForegroundColor);
                View.FindViewById<ImageView>(Resource.Id.teamsChannelsIcon).SetColorFilter(ThemeService.Instance.ViewsForegroundColor.ToAndroidColor());
                var teamsChannelsDrawable = new GradientDrawable();
                teamsChannelsDrawable.SetCornerRadii(new float[] { 45, 45, 45, 45, 45, 45, 45, 45 });
                teamsChannelsDrawable.SetColor(ThemeService.Instance.ViewsBackgroundColor.ToAndroidColor());
                View.FindViewById<RelativeLayout>(Resource.Id.teamsChannelsBtn).Background = teamsChannelsDrawable;
            }
            else
            {
                // bouton de droite  : Teams channels
                var teamsChannelsDrawable = new GradientDrawable();
                teamsChannelsDrawable.SetCornerRadii(new float[] { 45, 45, 45, 45, 45, 45, 45, 45 });
                teamsChannelsDrawable.SetColor(ThemeService.Instance.ButtonsColor.ToAndroidColor());
                View.FindViewById<RelativeLayout>(Resource.Id.teamsChannelsBtn).Background = teamsChannelsDrawable;

                ThemeHelper.FormatViewButton(View.FindViewById<TextView>(Resource.Id.teamsChannelsLabel), ThemeService.Instance.ButtonsColor, ThemeService.Instance.ButtonsTextColor);
                View.FindViewById<ImageView>(Resource.Id.teamsChannelsIcon).SetColorFilter(ThemeService.Instance.ButtonsTextColor.ToAndroidColor());

                // bouton de gauche  : ChatBtn
                ThemeHelper.FormatViewButton(View.FindViewById<TextView>(Resource.Id.chatLabel), ThemeService.Instance.ViewsBackgroundColor, ThemeService.Instance.ViewsForegroundColor);
                View.FindViewById<ImageView>(Resource.Id.chatIcon).SetColorFilter(ThemeService.Instance.ViewsForegroundColor.ToAndroidColor());

                var chatBtnDrawable = new GradientDrawable();
                chatBtnDrawable.SetCornerRadii(new float[] { 45, 45, 45, 45, 45, 45, 45, 45 });
                chatBtnDrawable.SetColor(ThemeService.Instance.ViewsBackgroundColor.ToAndroidColor());
                View.FindViewById<RelativeLayout>(Resource.Id.chatBtn).Background = chatBtnDrawable;
            }
        }

        /// <summary>
        /// A tap on the search bar deselects any channel, so the share target is chosen again.
        /// </summary>
        private void ShareTeamsFragment_Click(object sender, EventArgs e)
        {
            ViewModel.SelectedChannel = null;
        }

        /// <summary>
        /// Loads teams only when leaving the recent chat mode. A tap on the already active button
        /// does nothing.
        /// </summary>
        private async void TeamsChannelsBtn_Click(object sender, EventArgs e)
        {
            if (ViewModel.IsRecentChatView)
            {
                await ViewModel.GetTeamsCommand.ExecuteAsync();
            }
        }

        private async void ChatBtn_Click(object sender, EventArgs e)
        {
            // Clearing NextPageToken makes the recent chat load start again from the first page
            // instead of continuing an earlier paging.
            if (!ViewModel.IsRecentChatView)
            {
                ViewModel.NextPageToken = null;
                await ViewModel.GetInitRecentChatsCommand.ExecuteAsync();
            }
        }

        /// <summary>
        /// Each read builds a new command. InitLayout reads it once when it assigns the adapter's
        /// ItemClick.
        /// </summary>
        public IMvxAsyncCommand<MicrosoftTeamsShareTargetSdo> TargetRecentChatItemClick => new MvxAsyncCommand<MicrosoftTeamsShareTargetSdo>(TargetRecentChatItemClicked);

        /// <summary>
        /// Selecting a recent chat row only records it as the channel, so the task completes at
        /// once.
        /// </summary>
        private Task TargetRecentChatItemClicked(MicrosoftTeamsShareTargetSdo channel)
        {
            ViewModel.SelectedChannel = channel;
            return Task.CompletedTask;
        }

        /// <summary>
        /// After each edit, the mandatory label is rechecked against the new length. The full text
        /// and cursor position are then handed to MentionBox, together with the value 50.
        /// </summary>
        public async void AfterTextChanged(IEditable editable)
        {
            var commentMandatoryLabel = View.FindViewById<TextView>(Resource.Id.customizeShareCommentMandatoryLabel);
            SetRemainingCharsColor(editable.Length(), commentMandatoryLabel);

            var commentBox = View.FindViewById<EditText>(Resource.Id.customizeShareCommentEditText);
            var cursorPosition = commentBox.SelectionStart;
            await MentionBox.Instance.UpdateCommentValue(editable.ToString(), cursorPosition, 50);
        }

        /// <summary>
        /// Despite its name, this method toggles visibility rather than colour. The label shows
        /// while the comment is shorter than 4 characters, either when posting as one's own or when
        /// the post's network maps to a value other than none. For example, posting as one's own
        /// with 3 characters shows it, and 4 characters hides it. If not posting as one's own and
        /// the network is none, it stays hidden at any length.
        /// </summary>
        private void SetRemainingCharsColor(int commentLength, TextView commentMandatoryLabel)
        {
            if ((ViewModel.IsPostAsYourOwn && commentLength < 4) ||
                (!ViewModel.IsPostAsYourOwn && ViewModel.Post.SocialNetworkType.ToSocialNetworkNameSdo() != SocialNetworkNameSdo.none && commentLength < 4))
            {
                commentMandatoryLabel.Visibility = ViewStates.Visible;
            }
            else
            {
                commentMandatoryLabel.Visibility = ViewStates.Gone;
            }
        }

        /// <summary>
        /// Tells MentionBox which range is about to be replaced. For example, typing over
        /// characters 5 to 8 gives start 5 and count 3, which reports the range 5 to 8.
        /// </summary>
        public void BeforeTextChanged(Java.Lang.ICharSequence s, int start, int count, int after)
        {
            MentionBox.Instance.SelectionChanged(start, start + count);
        }

        /// <summary>
        /// Required by ITextWatcher. All the work happens in the before and after callbacks.
        /// </summary>
        public void OnTextChanged(Java.Lang.ICharSequence s, int start, int before, int count)
        {
        }

        /// <summary>
        /// The passed menu and inflater are not used. The menu is rebuilt through the activity's
        /// own formatting instead.
        /// </summary>
        public override void OnCreateMenu(IMenu p0, MenuInflater p1)
        {
            UpdateMenu();
        }


        /// <summary>
        /// Shows the share-delete action only while a schedule is displayed. It reruns whenever
        /// DisplayedScheduleInfo changes, so the button follows the view model.
        /// </summary>
        private void UpdateMenu()
        {
            if (ViewModel != null)
            {
                var eltariaActionBar = (new EltariaActionBarBuilder())
                   .ShowShareDeleteButton(ViewModel.DisplayedScheduleInfo != null)
                   .Build();
                ((RootActivity)Activity).FormatEltariaMenu(eltariaActionBar);
            }
        }



        /// <summary>
        /// Only the share-or-delete item runs a command, which deletes the schedule. True is
        /// returned for every item, so each selection counts as handled here.
        /// </summary>
        public override bool OnMenuItemSelected(IMenuItem item)
        {
            if (item.ItemId == Resource.Id.menuItem_ShareOrDelete)
            {
                ViewModel.DeleteScheduleCommand.Execute(null);
            }

            return true;
        }

        /// <summary>
        /// Rewires the selection and touch handlers on every call. The items are assigned only
        /// once, while the spinner has none, and the saved team is then restored by its index in
        /// Teams.
        /// </summary>
        private void InitTeamSpinner()
        {
            if (View == null)
                return;
            var teamsSpinner = View.FindViewById<MvxSpinner>(Resource.Id.teamsSpinner);
            teamsSpinner.ItemSelected -= TeamSpinner_ItemSelected;
            teamsSpinner.ItemSelected += TeamSpinner_ItemSelected;
            teamsSpinner.Touch -= OnTeamSpinnerClick;
            teamsSpinner.Touch += OnTeamSpinnerClick;
            if (ViewModel?.Teams != null && teamsSpinner.ItemsSource == null)
            {
                teamsSpinner.ItemsSource = ViewModel.Teams;
                if (ViewModel.SelectedTeam != null)
                    teamsSpinner.SetSelection(ViewModel.Teams.IndexOf(ViewModel.SelectedTeam));
            }
        }

        /// <summary>
        /// After the first skipped event, picking a team whose Id is not empty stores it and awaits
        /// the load of its channels. InitChannelSpinner then runs, so the channel spinner binds the
        /// loaded Targets. Rows with an empty Id leave the selection unchanged.
        /// </summary>
        private async void TeamSpinner_ItemSelected(object sender, AdapterView.ItemSelectedEventArgs e)
        {
            if (!isTeamSpinnerFirstInit)
            {
                if (!string.IsNullOrEmpty(ViewModel.Teams[e.Position].Id))
                {
                    ViewModel.SelectedTeam = ViewModel.Teams[e.Position];
                    await ViewModel.GetShareTeamsChannelCommand.ExecuteAsync(ViewModel.SelectedTeam.Id);
                    InitChannelSpinner();
                }
            }
            else
            { 
                isTeamSpinnerFirstInit = false;
            }
        }

        /// <summary>
        /// Raised on touch. The team list is supplied if the spinner has none, and the dropdown is
        /// opened. The channel spinner is set back to its first row and SelectedChannel is cleared,
        /// since a new team invalidates the chosen channel.
        /// </summary>
        private void OnTeamSpinnerClick(object sender, EventArgs e)
        {
            var spinner = sender as MvxSpinner;
            if (spinner != null)
            {
                if (spinner.ItemsSource == null)
                {
                    spinner.ItemsSource = ViewModel?.Teams;
                }
                spinner.PerformClick();
                View.FindViewById<MvxSpinner>(Resource.Id.channelsSpinner).SetSelection(0);
                ViewModel.SelectedChannel = null;
            }
        }

        /// <summary>
        /// Mirrors InitTeamSpinner for channels, binding Targets once and restoring SelectedChannel
        /// by its index.
        /// </summary>
        private void InitChannelSpinner()
        {
            if (View == null)
                return;
            var channelsSpinner = View.FindViewById<MvxSpinner>(Resource.Id.channelsSpinner);
            channelsSpinner.ItemSelected -= ChannelSpinner_ItemSelected;
            channelsSpinner.ItemSelected += ChannelSpinner_ItemSelected;
            channelsSpinner.Touch -= OnChannelSpinnerClick;
            channelsSpinner.Touch += OnChannelSpinnerClick;
            if (ViewModel?.Targets != null && channelsSpinner.ItemsSource == null)
            {
                channelsSpinner.ItemsSource = ViewModel.Targets;
                if (ViewModel.SelectedChannel != null)
                    channelsSpinner.SetSelection(ViewModel.Targets.IndexOf(ViewModel.SelectedChannel));
            }
        }

        /// <summary>
        /// Unlike the team spinner, every selection event counts here, including the first. Rows
        /// with an empty Id are ignored.
        /// </summary>
        private void ChannelSpinner_ItemSelected(object sender, AdapterView.ItemSelectedEventArgs e)
        {
            if (!string.IsNullOrEmpty(ViewModel.Targets[e.Position].Id))
            {
                ViewModel.SelectedChannel = ViewModel.Targets[e.Position];
            }
        }

        /// <summary>
        /// Supplies Targets if the spinner has no items and opens the dropdown. It clears nothing,
        /// so the current team stays selected.
        /// </summary>
        private void OnChannelSpinnerClick(object sender, EventArgs e)
        {
            var spinner = sender as MvxSpinner;
            if (spinner != null)
            {
                if (spinner.ItemsSource == null)
                {
                    spinner.ItemsSource = ViewModel?.Targets;
                }
                spinner.PerformClick();
            }
        }

        /// <summary>
        /// Maps the tag item layout to the styling applied when each row is bound.
        /// </summary>
        private IDictionary<int, StaticBindingSet> GetTagsStaticBindingSet()
        {
            Dictionary<int, StaticBindingSet> bindings = new Dictionary<int, StaticBindingSet>();
            var bindingSet = new StaticBindingSet();
            bindingSet.Bind<TextView>(Resource.Id.tagTextView).Do((textView) =>
            {
                ThemeHelper.FormatViewLink(textView);
            });
            bindings.Add(Resource.Layout.item_share_tags, bindingSet);
            return bindings;
        }

        /// <summary>
        /// Maps the recent chat item layout to the styling for its title text.
        /// </summary>
        private IDictionary<int, StaticBindingSet> GetTargetStaticBindingSet()
        {
            Dictionary<int, StaticBindingSet> bindings = new Dictionary<int, StaticBindingSet>();
            var bindingSet = new StaticBindingSet();
            bindingSet.Bind<TextView>(Resource.Id.recentChatListTitle).Do((textView) =>
            {
                ThemeHelper.FormatViewText(textView);
            }
            );
            bindings.Add(Resource.Layout.item_recent_chat, bindingSet);
            return bindings;
        }

        /// <summary>
        /// While the comment box is focused and holds text, the parent is asked not to take the
        /// touch, so the box can scroll its own content. Masking the action drops the pointer index
        /// bits, and on Up the parent gets interception back.
        /// </summary>
        public bool OnTouch(View v, MotionEvent e)
        {
            if (_editText.HasFocus && _editText.Text.IsNotNullOrWhiteSpace())
            {
                v.Parent.RequestDisallowInterceptTouchEvent(true);
                switch (e.Action & MotionEventActions.Mask)
                {
                    case MotionEventActions.Up:
                        v.Parent.RequestDisallowInterceptTouchEvent(false);
                        break;
                }
            }

            // Returning false lets the comment box still handle the touch itself, for cursor
            // placement and focus.
            return false;
        }
    }
}
