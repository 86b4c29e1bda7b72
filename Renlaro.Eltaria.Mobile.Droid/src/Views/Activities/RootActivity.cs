/*
 * RootActivity is the single host activity: it rebuilds the app state saved as JSON after process
 * death, then sets up the drawer, toolbar and audio player, and asks its view model to show the
 * menu and the home screen. Fragments are tracked through CurrentFragment, which decides back
 * handling, which fragment customizes the top menu, where search queries go, and which lifecycle
 * steps are skipped. Messenger subscriptions are made in OnResume and dropped in OnStop, and their
 * handlers drive navigation, admin mode, company theme changes and upload progress. The media
 * browser for the background audio service is created in OnCreate, connected in OnStart and
 * released in OnDestroy. Permission results are stored when they arrive and replayed in OnResume.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Media;
using Android.Media.Browse;
using Android.Media.Session;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using AndroidX.AppCompat.App;
using AndroidX.AppCompat.View.Menu;
using AndroidX.AppCompat.Widget;
using AndroidX.Core.Content;
using AndroidX.DrawerLayout.Widget;
using Renlaro.Eltaria.Mobile.Droid.AndroidMediaPicker;
using Renlaro.Eltaria.Mobile.Droid.CrossImplementations.Audio;
using Renlaro.Eltaria.Mobile.Droid.CrossImplementations.Download;
using Renlaro.Eltaria.Mobile.Droid.CrossImplementations.ExternalShare;
using Renlaro.Eltaria.Mobile.Droid.CrossImplementations.ImageGallery;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Renlaro.Eltaria.Mobile.Droid.Helpers.GlobalCaches;
using Renlaro.Eltaria.Mobile.Droid.Helpers.Permissions;
using Renlaro.Eltaria.Mobile.Droid.Messenging.Messages;
using Renlaro.Eltaria.Mobile.Droid.Messenging.Messages.Base;
using Renlaro.Eltaria.Mobile.Droid.Messenging.Messages.Download;
using Renlaro.Eltaria.Mobile.Droid.Services;
using Renlaro.Eltaria.Mobile.Droid.Views.Controls;
using Renlaro.Eltaria.Mobile.Droid.Views.Fragments;
using Renlaro.Eltaria.Mobile.Droid.Views.Fragments.AdminContent;
using Renlaro.Eltaria.Mobile.Droid.Views.Fragments.AdminInvitations;
using Renlaro.Eltaria.Mobile.Droid.Views.Fragments.AdminMembers;
using Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Challenges;
using Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Chat;
using Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Competition;
using Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Home;
using Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Invitations;
using Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Kudos;
using Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Members;
using Renlaro.Eltaria.Mobile.Droid.Views.Controls.FileChooserWebView;
using Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Biometrics;
using Renlaro.Eltaria.Mobile.Droid.Views.Fragments.MyContents;
using Renlaro.Eltaria.Mobile.Droid.Views.Fragments.NewUserProfile;
using Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Search;
using Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Ugc;
using Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Wall;
using Renlaro.Eltaria.Mobile.Droid.Views.Fragments.WhatsUp;
using Google.Android.Material.AppBar;
using Google.Android.Material.BottomNavigation;
using Google.Android.Material.Navigation;
using Java.Lang;
using MvvmCross;
using MvvmCross.Platforms.Android.Views;
using MvvmCross.Platforms.Android.Views.AppCompat;
using MvvmCross.Platforms.Android.Views.Fragments;
using MvvmCross.Plugin.Messenger;
using Newtonsoft.Json;
using Eltaria.DataObject.AuthAndRegister;
using Eltaria.DataObject.Push;
using Eltaria.DataObject.SocialNetwork;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.Models.Authentication;
using Eltaria.Mobile.Common.Models.SocialNetworks;
using Eltaria.Mobile.Common.Models.ToastMessaging;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Common.Utilities;
using Eltaria.Mobile.Core.CrossPlugins;
using Eltaria.Mobile.Core.CrossPlugins.Image;
using Eltaria.Mobile.Core.Messenging;
using Eltaria.Mobile.Core.Messenging.Chat;
using Eltaria.Mobile.Core.Messenging.Competition;
using Eltaria.Mobile.Core.Messenging.Menus;
using Eltaria.Mobile.Core.Messenging.Share;
using Eltaria.Mobile.Core.Messenging.ShareUgc;
using Eltaria.Mobile.Core.Messenging.Ui;
using Eltaria.Mobile.Core.Services.Authentication;
using Eltaria.Mobile.Core.Services.Connection;
using Eltaria.Mobile.Core.Services.DownloadService;
using Eltaria.Mobile.Core.Services.ExternalActivation;
using Eltaria.Mobile.Core.Services.Navigation;
using Eltaria.Mobile.Core.Services.Notifications;
using Eltaria.Mobile.Core.Services.Theme;
using Eltaria.Mobile.Core.Services.Ugc;
using Eltaria.Mobile.Core.ViewModels;
using Eltaria.Mobile.Core.ViewModels.Admin;
using Eltaria.Mobile.Core.ViewModels.Admin.AdminContent;
using Eltaria.Mobile.Core.ViewModels.Chat;
using Eltaria.Mobile.Core.ViewModels.Competition;
using Eltaria.Mobile.Core.ViewModels.Home;
using Eltaria.Mobile.Core.ViewModels.Root;
using Eltaria.Mobile.Core.ViewModels.Ugc.MyContents;
using Eltaria.Mobile.EmbeddedResources;
using Eltaria.Mobile.EmbeddedResources.Strings;
using ActionMenuView = Android.Widget.ActionMenuView;
using Process = Android.OS.Process;
using SearchView = AndroidX.AppCompat.Widget.SearchView;
using Stream = Android.Media.Stream;
using Eltaria.Mobile.Core.ViewModels.Search;
using Eltaria.Mobile.Core.ViewModels.Dialogs;
using Toolbar = AndroidX.AppCompat.Widget.Toolbar;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Activities
{
    /// <summary>
    /// Search intents are routed to this activity, and the searchable metadata is what
    /// ConfigureSearch loads through GetSearchableInfo(ComponentName); HandleSearchAction, called
    /// from OnNewIntent, consumes those intents.
    /// </summary>
    [IntentFilter(new[] { Intent.ActionSearch })]
    [MetaData("android.app.searchable", Resource = "@xml/searchable")]
    public class RootActivity : BaseActivity<RootViewModel>
    {
        // Static, so one value is shared by every instance in the process; it is false only in a
        // fresh process until the first OnCreate finishes its restore step.
        private static bool _init;
        // Created in InitDrawerMenu; SetBurgerMenu, SetBackArrow and OnOptionsItemSelected use it
        // without a null check, so they depend on InitLayout having run in OnCreate.
        private MvxActionBarDrawerToggle _drawerToggle;
        // Holds the id of the last selected menu entry; FirstLevelNavigationBackPressed unchecks
        // it in both menus and then resets it to the Home entry's id.
        public int PreviousMenuItemId { get; set; }
        // The frame with id nav_host_fragment, which is the view passed to OpenDrawer and
        // CloseDrawer.
        private FrameLayout _navigationLayout;
        // Null when the layout has no toolbar view; ShowToolbar and HideToolbar return early in
        // that case, while ExpandToolbar, LockToolbar and ColorizeToolbar do not check.
        private Toolbar _toolbar;
        // Each MvxSubscriptionToken field is filled by SubscribeOnMainThread in OnResume and
        // passed by ref to Unsubscribe in OnStop, except ShowChatRoomToken, which is only ever
        // subscribed.
        protected MvxSubscriptionToken AuthRequestMessageToken;
        protected MvxSubscriptionToken CompanyChangedToken;

        public DrawerLayout DrawerLayout;
        public BottomNavigationView BottomNavigationView { get; set; }
        public NavigationView NavigationView { get; set; }
        public string PreviousActionBarTitle { get; set; }
        // Read by back handling, options menu setup, search routing, pause and resume and the
        // message handlers; InitAdminRootFragment sets it to null before rebuilding the admin
        // screens.
        public IBackPressedAwareFragment CurrentFragment { get; set; }
        protected MvxSubscriptionToken GoToBookmarksToken;
        protected MvxSubscriptionToken GoToMyContentsToken;
        protected MvxSubscriptionToken HideSoftKeyboardToken;
        // Stays null until OnCreateOptionsMenu runs; ExpandSearch, CollapseSearch and
        // FormatEltariaMenu check for that, but SetQuery reads it directly.
        public IMenu OptionsMenu { get; set; }
        protected MvxSubscriptionToken LoadChannelToken;
        protected MvxSubscriptionToken LogOffToken;
        protected MvxSubscriptionToken ReportUgcCreationToken;
        protected MvxSubscriptionToken UserLeftRoomToken;
        protected MvxSubscriptionToken ShowBottomSheetMessageToken;
        protected MvxSubscriptionToken ShowDialogMessageToken;
        protected MvxSubscriptionToken ToggleAdminDisplayToken;
        protected MvxSubscriptionToken ToggleSideNavigationMenuToken;
        protected MvxSubscriptionToken ShowFanzoneToken;
        protected MvxSubscriptionToken ShowChatRoomToken;
        // Read by OnBackPressed and OnToggleAdminDisplayMessageReceived; the toggle handler
        // assigns it only after the screens have been rebuilt.
        public bool IsAdminDisplay { get; set; }
        // Last upload progress received; it is kept while My Contents is not shown and cleared on
        // company change or once My Contents has shown a finished or cancelled report.
        public UploadProgressViewModel CurrentReportViewModel { get; set; }

        private AudioPlayerView _audioPlayerView;
        // Public so MediaBrowserCallback can read the session token from it; OnDestroy sets it to
        // null, and the callback checks for that.
        public MediaBrowser MediaBrowser;
        // Holds at most one pending permission result, written by OnRequestPermissionsResult and
        // consumed and cleared in OnResume.
        private RequestPermissionResult _currentRequestPermissionResult;
        private MediaBrowserCallback _mediaCallback;

        // Declared async void so the view model commands at the end can be awaited; the activity
        // is visible before they finish.
        protected override async void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            // Xamarin.Essentials gets this activity and the saved bundle before any of its APIs
            // are used.
            Xamarin.Essentials.Platform.Init(this, bundle);

            // A new callback is made for each instance; the null check only matters within this
            // instance, whose MediaBrowser field starts as null. The browser binds to
            // BackgroundAudioService through the application context, and the connection itself is
            // opened later in OnStart.
            _mediaCallback = new MediaBrowserCallback(this);
            if (MediaBrowser == null)
                MediaBrowser = new MediaBrowser(AndroidService.Instance.Context,
                    new ComponentName(AndroidService.Instance.Context, Java.Lang.Class.FromType(typeof(Services.BackgroundAudioService))),
                    _mediaCallback, null);
            // A non-null bundle means Android is recreating the activity from saved state,
            // possibly in a new process.
            if (bundle != null)
            {
                try
                {
                    // When the top-activity tracker is the MvvmCross Eltaria callbacks type, it is
                    // told about this creation along with the saved bundle.
                    if (AndroidService.Instance.CurrentTopActivity is MvxEltariaApplicationCallbacksCurrentTopActivity
                        info)
                    {
                        info.OnActivityCreated(this, bundle);
                    }

                    // The saved app state is written by OnSaveInstanceState; a missing or blank
                    // value means it cannot be rebuilt, so the process is killed instead of
                    // running with empty state.
                    var eltariaAppInstanceString = bundle.GetString("EltariaAppInstance", string.Empty);
                    if (eltariaAppInstanceString.IsNullOrWhiteSpace())
                    {
                        Process.KillProcess(Process.MyPid());
                    }

                    // _init is static, so it survives activity recreation within the same process;
                    // the saved state is only restored when the process itself was recreated and
                    // nothing has been restored yet.
                    if (!_init)
                    {
                        // The JSON written by OnSaveInstanceState is turned back into an
                        // EltariaApp and installed as the current instance.
                        var eltariaApp =
                            JsonConvert.DeserializeObject<EltariaApp>(eltariaAppInstanceString);
                        EltariaApp.RestoreEltariaAppInstance(eltariaApp);
                    }
                }
                catch (System.Exception e)
                {
                    // Any failure while restoring, including bad JSON, is logged and then the
                    // process is killed.
                    AppLogger.Instance.TrackException(e);
                    Process.KillProcess(Process.MyPid());
                }
            }

            // Set after the restore block so that later recreations in this process skip
            // deserialization.
            _init = true;

            // The white color is resolved once and kept in the global color cache under the
            // "white" key for reuse.
            if (!GlobalCache.ColorsCache.TryGet("white", out Color whiteColor))
            {
                // ContextCompat returns the packed ARGB int of the platform white color, which is
                // wrapped in a Color before it is cached.
                whiteColor = new Color(ContextCompat.GetColor(AndroidService.Instance.Context, Android.Resource.Color.White));
                GlobalCache.ColorsCache.Add("white", whiteColor);
            }

            // The white window background is set before the content view is inflated.
            Window.SetBackgroundDrawable(new ColorDrawable(whiteColor));
            // The layout must be inflated here, because every FindViewById call below depends on
            // it.
            SetContentView(Resource.Layout.activity_root);
            // The Facebook callback manager keeps this activity registered so OnActivityResult can
            // hand it results; OnDestroy unregisters it.
            Mvx.IoCProvider.Resolve<FacebookCallbackManager>().RegisterActivity(this);

            DrawerLayout = FindViewById<DrawerLayout>(Resource.Id.drawer_layout);
            // The audio player view is assumed to exist in activity_root; InitLayout on it is
            // called again when the company changes.
            _audioPlayerView = FindViewById<AudioPlayerView>(Resource.Id.player);
            _audioPlayerView.InitLayout();
            // The details handler is removed in OnDestroy so the view does not keep calling into a
            // destroyed activity.
            _audioPlayerView.ShowDetails += Reader_Click;
            // Drawer and toolbar are set up before SetCustomColors, which paints the same toolbar
            // background.
            InitLayout();
            SetCustomColors();
            // The menu must be shown before the live header is requested; OnCreate is async void,
            // so exceptions here are not observed by the caller. The home is the first screen
            // under them.
            await ViewModel.ShowMenuCommand.ExecuteAsync(false);
            // Home is shown only after the menu command has finished, and the live header request
            // is started without waiting for its result.
            await ViewModel.ShowHomeCommand.ExecuteAsync();
            ViewModel.GetLiveHeaderCommand.Execute();
        }

        // Runs when the mini audio player asks for details; the detail command is started without
        // being awaited.
        private void Reader_Click(object sender, EventArgs e)
        {
            ViewModel.OpenGlobalAudioPlayerDetailCommand.ExecuteAsync(null);
        }

        void SetCustomColors()
        {
            var toolbar = FindViewById<Toolbar>(Resource.Id.toolbar);
            // The null-conditional call tolerates layouts without a toolbar.
            toolbar?.SetBackgroundColor(ThemeService.Instance.TopMenuBackgroundColor.ToAndroidColor());
        }

        // base.OnSaveInstanceState is not called here; the only saved value is the serialized app
        // instance.
        protected override void OnSaveInstanceState(Bundle outState)
        {
            try
            {
                // The whole app instance is serialized as JSON so OnCreate can rebuild it after
                // process death; a failure is logged and the bundle is left without the key, which
                // makes the next restore kill the process.
                outState.PutString("EltariaAppInstance", JsonConvert.SerializeObject(EltariaApp.Instance));
            }
            catch (System.Exception e)
            {
                AppLogger.Instance.TrackException(e);
                // ignored
            }
        }

        // Back is resolved in order: leave admin mode from the admin home, send the task to
        // background from the user home, let the current fragment consume it, and only then fall
        // back to the default back handling.
        public override void OnBackPressed()
        {
            // In admin mode, back on the admin home publishes a toggle to user mode, which
            // OnToggleAdminDisplayMessageReceived turns into a return to the user home.
            if (IsAdminDisplay && CurrentFragment is AdminHomeFragment)
            {
                EltariaMvxMessenger.Instance.Publish(new ToggleAdminDisplayMessage(this, false));
                return;
            }

            if (CurrentFragment != null && CurrentFragment is HomeFragment)
            {
                // MoveTaskToBack(true) keeps the activity and its fragments alive, so reopening
                // the app shows home without rebuilding it.
                MoveTaskToBack(true);
                return;
            }

            // A fragment returns true from OnBackPressed when it has consumed the press; otherwise
            // the default handling pops the back stack or finishes the activity.
            if (CurrentFragment is null || !CurrentFragment.OnBackPressed())
            {
                base.OnBackPressed();
            }

            // After the default back handling, landing on the admin home in admin mode clears its
            // menu selection and reopens the side drawer.
            if (IsAdminDisplay && CurrentFragment is AdminHomeFragment adminHomeFragment)
            {
                adminHomeFragment.ClearLeftMenuSelection(true);

                DrawerLayout?.OpenDrawer(_navigationLayout);
            }
        }

        // Unchecks whatever item PreviousMenuItemId points to in both menus, marks Home as
        // selected and records it as the new previous item before returning to the home screen.
        public void FirstLevelNavigationBackPressed()
        {
            // The view lookups are null-checked because either menu may be absent;
            // PreviousMenuItemId may also match no item, in which case FindItem returns null.
            if (NavigationView != null)
            {
                var selectedMenuItem = NavigationView.Menu.FindItem(PreviousMenuItemId);
                selectedMenuItem?.SetChecked(false);
            }

            if (BottomNavigationView != null)
            {
                var selectedMenuItem = BottomNavigationView.Menu.FindItem(PreviousMenuItemId);
                selectedMenuItem?.SetChecked(false);

                // GetMenuEntryViewId turns the entry key into the view id used for menu items, so
                // the same key gives the same id both here and when the menus are built.
                var homeMenuItem = BottomNavigationView.Menu.FindItem("MenuEntryHome".GetMenuEntryViewId());
                homeMenuItem?.SetChecked(true);
            }

            // Recording Home here means the next selection unchecks Home rather than the entry
            // that was just cleared.
            PreviousMenuItemId = "MenuEntryHome".GetMenuEntryViewId();
            GoBackHome();
        }

        // The handler is attached each time a view model is set and is not detached in this
        // activity.
        protected override void OnViewModelSet()
        {
            base.OnViewModelSet();
            ViewModel.PropertyChanged += ViewModel_PropertyChanged;
        }

        // Only the toast and audio player properties are handled here; other property changes are
        // ignored.
        private void ViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(ViewModel.ToastMessage))
            {
                // Every change to ToastMessage shows that toast once, through the shared toaster
                // client.
                XService.Instance.ToasterClient.DisplayToast(ViewModel.ToastMessage);
            }

            if (e.PropertyName == nameof(ViewModel.AudioPlayerDisplayItem))
            {
                // Assumes AudioPlayerDisplayItem is non-null whenever it is raised; Gone rather
                // than Invisible also frees the player's layout space.
                _audioPlayerView.Visibility = ViewModel.AudioPlayerDisplayItem.ShouldBeDisplayed
                    ? ViewStates.Visible
                    : ViewStates.Gone;
            }
        }

        // The drawer is set up before the toolbar is assigned, so _toolbar is still null when the
        // drawer toggle is created.
        private void InitLayout()
        {
            // The drawer toggle needs DrawerLayout, which OnCreate has already looked up.
            _navigationLayout = FindViewById<FrameLayout>(Resource.Id.nav_host_fragment);
            InitDrawerMenu();
            _toolbar = InitToolbar();
        }

        public void InitDrawerMenu()
        {
            // The two string resources are the accessibility descriptions for the open and close
            // actions.
            _drawerToggle = new MvxActionBarDrawerToggle(this, DrawerLayout, _toolbar, Resource.String.drawer_open, Resource.String.drawer_close);

            // Opening the drawer calls the event-handler overload of HideSoftKeyboard, so any open
            // keyboard is closed.
            _drawerToggle.DrawerOpened += HideSoftKeyboard;

            // With AndroidX ActionBarDrawerToggle, this listener handles taps on the toolbar
            // navigation icon while the drawer indicator is disabled, so the back arrow from
            // SetBackArrow leads to OnBackPressed.
            _drawerToggle.ToolbarNavigationClickListener = new BackClickListener(this);

            // Added as a drawer listener so the toggle sees open and close events and can animate
            // its icon; SyncState then matches the icon to the drawer's current state.
            DrawerLayout.AddDrawerListener(_drawerToggle);
            _drawerToggle.SyncState();
        }

        private Toolbar InitToolbar()
        {
            var toolbar = FindViewById<Toolbar>(Resource.Id.toolbar);
            if (toolbar != null)
            {
                // After this call SupportActionBar is non-null, which the flags below and many
                // later methods depend on.
                SetSupportActionBar(toolbar);
                SupportActionBar.SetDisplayHomeAsUpEnabled(true);
                SupportActionBar.SetHomeButtonEnabled(true);
                SupportActionBar.SetDisplayShowHomeEnabled(true);
                // Colorizing runs after InitDrawerMenu, so the toggle's arrow drawable exists and
                // gets the theme color too.
                ColorizeToolbar(toolbar);
            }

            return toolbar;
        }

        // Forwards SearchView callbacks to the activity's public search events; returning false
        // from each keeps the SearchView's default behavior, including firing the system search
        // intent on submit.
        private class SearchListener : Java.Lang.Object, View.IOnClickListener,
            SearchView.IOnCloseListener, SearchView.IOnQueryTextListener
        {
            /// <summary>
            /// The activity is held so each SearchView callback can raise the matching public event
            /// on it.
            /// </summary>
            private readonly RootActivity _rootActivity;

            /// <summary>
            /// The menu argument is not stored.
            /// </summary>
            public SearchListener(IMenu menu, RootActivity rootActivity)
            {
                _rootActivity = rootActivity;
            }

            /// <summary>
            /// Raised when the collapsed search icon is tapped to open the field.
            /// </summary>
            public void OnClick(View view)
            {
                _rootActivity.SearchClicked?.Invoke(this, EventArgs.Empty);
            }

            public bool OnClose()
            {
                _rootActivity.SearchClosed?.Invoke(this, EventArgs.Empty);

                return false;
            }

            public bool OnQueryTextChange(string newText)
            {
                _rootActivity.SearchQueryChanged?.Invoke(this, newText);

                return false;
            }

            /// <summary>
            /// Returning false lets SearchView go on and send the ActionSearch intent that
            /// HandleSearchAction later handles.
            /// </summary>
            public bool OnQueryTextSubmit(string query)
            {
                _rootActivity.SearchQuerySubmitted?.Invoke(this, query);

                return false;
            }
        }

        // Both expand and collapse are IMenu extensions that pass the flag through; nothing
        // happens before the options menu exists.
        public void ExpandSearch(bool isFromEvent = false)
        {
            OptionsMenu?.ExpandSearch(isFromEvent);
        }

        public void CollapseSearch(bool isFromEvent = false)
        {
            OptionsMenu?.CollapseSearch(isFromEvent);
        }

        // Every tint uses the theme's top-menu foreground color and Multiply mode, so the icon
        // colors depend on the original drawable colors.
        private void ColorizeToolbar(Toolbar toolbar)
        {
            // One filter instance is shared by every posted compound-drawable tint below. With
            // Multiply each channel is scaled by the theme color, so a white pixel (255) with a
            // theme channel of 128 ends at 128, while a black pixel stays black.
            var colorFilter = new
                PorterDuffColorFilter(ThemeService.Instance.TopMenuForegroundColor.ToAndroidColor(),
                    PorterDuff.Mode.Multiply);

            // When the toolbar is colorized during InitToolbar the toggle already exists, but it
            // is checked in case the drawable is missing.
            if (_drawerToggle != null && _drawerToggle.DrawerArrowDrawable != null)
            {
                _drawerToggle.DrawerArrowDrawable.Color =
                    new Color((int)ThemeService.Instance.TopMenuForegroundColor.ToAndroidColor());
            }

            // Only direct children of the toolbar and one level of ActionMenuView children are
            // visited; deeper views are not tinted.
            for (var i = 0; i < toolbar.ChildCount; i++)
            {
                var child = toolbar.GetChildAt(i);

                if (child is ImageButton imageButton)
                {
                    // The navigation ImageButton's drawable gets its own Multiply filter with the
                    // same color.
                    imageButton.Drawable.SetColorFilter(new
                        PorterDuffColorFilter(ThemeService.Instance.TopMenuForegroundColor.ToAndroidColor(),
                            PorterDuff.Mode.Multiply));
                }

                if (child is ActionMenuView actionMenu)
                {
                    for (var j = 0; j < actionMenu.ChildCount; j++)
                    {
                        var grandChild = actionMenu.GetChildAt(j);
                        if (grandChild is ActionMenuItemView actionMenuItemView)
                        {
                            // Compound drawables are tinted in a posted callback so the change
                            // runs after the menu item view has been laid out; finalK captures the
                            // index because the lambda runs later.
                            for (int k = 0, length = actionMenuItemView.GetCompoundDrawables().Length; k < length; k++)
                            {
                                // GetCompoundDrawables returns four slots (start, top, end,
                                // bottom); null slots are skipped.
                                if (actionMenuItemView.GetCompoundDrawables()[k] != null)
                                {
                                    var finalK = k;
                                    grandChild.Post(() =>
                                    {
                                        actionMenuItemView.GetCompoundDrawables()[finalK]
                                            .SetColorFilter(colorFilter);
                                    });
                                }
                            }
                        }
                    }
                }
            }

            // Title and subtitle take the same foreground color as the icons.
            toolbar.SetTitleTextColor((int)ThemeService.Instance.TopMenuForegroundColor
                .ToAndroidColor());
            toolbar.SetSubtitleTextColor((int)ThemeService.Instance.TopMenuForegroundColor
                .ToAndroidColor());

            // Translucent status must be cleared and system bar backgrounds enabled, otherwise
            // SetStatusBarColor has no visible effect.
            Window.ClearFlags(WindowManagerFlags.TranslucentStatus);

            Window.AddFlags(WindowManagerFlags.DrawsSystemBarBackgrounds);
            // The flag only chooses which of the two theme colors fills the status bar.
            if (ThemeService.Instance.StatusBarColorIsWhite)
            {
                Window.SetStatusBarColor(ThemeService.Instance.TopMenuBackgroundColor.ToAndroidColor());
            }
            else
            {
                Window.SetStatusBarColor(ThemeService.Instance.TopMenuForegroundColor.ToAndroidColor());
            }
        }

        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            // A null menu is treated as handled so nothing is inflated.
            if (menu == null)
            {
                return true;
            }

            // The menu is kept for later search, format and query calls from fragments and
            // handlers.
            OptionsMenu = menu;
            MenuInflater.Inflate(Resource.Menu.topbar_menu, OptionsMenu);
            // Each FindItem result is used without a null check, so topbar_menu must contain all
            // five ids; the titles come from localized string resources.
            OptionsMenu.FindItem(Resource.Id.topAction_create_contact_list).SetTitle(ChatStrings
                .TxtCreateChatRoomNextLabel);
            OptionsMenu.FindItem(Resource.Id.topAction_create_group).SetTitle(ChatStrings
                .TxtCreateNewGroupLabel);
            OptionsMenu.FindItem(Resource.Id.topAction_new_chat).SetTitle(ChatStrings
                .TxtCommentMenuChatTo);
            OptionsMenu.FindItem(Resource.Id.topAction_edit).SetTitle(Ui
                .TxtMenuChangeLabel);
            OptionsMenu.FindItem(Resource.Id.topAction_delete).SetTitle(Ui
                .TxtMenuDeleteLabel);

            // Search is configured before the fragment hooks so fragments can adjust an already
            // wired search item.
            ConfigureSearch(OptionsMenu);

            // Only the listed fragment types customize the top menu; any other fragment keeps the
            // default inflated items.
            if (CurrentFragment != null)
            {
                if (CurrentFragment is HomeFragment homeFragment)
                {
                    homeFragment.ConfigureOptionsMenu();
                }
                else if (CurrentFragment is MyContentsFragment myContentsFragment)
                {
                    myContentsFragment.ConfigureOptionsMenu();
                }
                else if (CurrentFragment is AdminContentFragment adminContentFragment)
                {
                    adminContentFragment.ConfigureOptionsMenu();
                }
                else if (CurrentFragment is EditableGenericPostDetailFragment editableDetailFragment)
                {
                    editableDetailFragment.ConfigureOptionsMenu();
                }
                else if (CurrentFragment is IdeaAdminDetailFragment ideaAdminDetailFragment)
                {
                    ideaAdminDetailFragment.ConfigureOptionsMenu();
                }
                else if (CurrentFragment is UscAdminDetailFragment uscAdminDetailFragment)
                {
                    uscAdminDetailFragment.ConfigureOptionsMenu();
                }
                else if (CurrentFragment is WriteContentStep1Fragment writeContentStep1Fragment)
                {
                    writeContentStep1Fragment.ConfigureOptionsMenu();
                }
                else if (CurrentFragment is ShareLinkStep1Fragment shareLinkStep1Fragment)
                {
                    shareLinkStep1Fragment.ConfigureOptionsMenu();
                }
                else if (CurrentFragment is AdminContentPublishFragment adminContentPublishFragment)
                {
                    adminContentPublishFragment.ConfigureOptionsMenu();
                }
                else if (CurrentFragment is ChatShareLinkFragment chatShareLinkFragment)
                {
                    chatShareLinkFragment.ConfigureOptionsMenu();
                }
            }


            // Returning true shows the menu whether or not a fragment customized it.
            return true;
        }

        public void FormatEltariaMenu(EltariaActionBar actionBar)
        {
            // FormatEltariaMenu does nothing until OnCreateOptionsMenu has stored the menu.
            if (OptionsMenu == null) return;
            OptionsMenu.FormatEltariaMenu(this, actionBar);
        }

        private void ConfigureSearch(IMenu menu)
        {
            // GetSearchableInfo(ComponentName) reads the searchable metadata declared on this
            // activity, so submitted searches come back to it as ActionSearch intents.
            var searchManager = (SearchManager)GetSystemService(SearchService);
            var searchView = (SearchView)menu.FindItem(Resource.Id.topAction_search).ActionView;
            searchView.SetSearchableInfo(searchManager.GetSearchableInfo(ComponentName));
            // int.MaxValue lets the expanded search field take the full toolbar width.
            searchView.MaxWidth = int.MaxValue;

            // One listener object handles the open, close and text callbacks; it does not keep the
            // menu.
            var listener = new SearchListener(menu, this);
            searchView.SetOnSearchClickListener(listener);
            searchView.SetOnCloseListener(listener);
            searchView.SetOnQueryTextListener(listener);

            ColorizeSearchView(searchView);
        }

        // The ids are the internal AppCompat SearchView parts: magnifier, search button, close
        // button and text field. A part that is not found is skipped through the null-conditional
        // calls.
        private void ColorizeSearchView(SearchView searchView)
        {
            searchView.FindViewById<ImageView>(Resource.Id.search_mag_icon)
                ?.SetColorFilter(ThemeService.Instance.TopMenuForegroundColor.ToAndroidColor(),
                    PorterDuff.Mode.Multiply);

            searchView.FindViewById<ImageView>(Resource.Id.search_button)
                ?.SetColorFilter(ThemeService.Instance.TopMenuForegroundColor.ToAndroidColor(),
                    PorterDuff.Mode.Multiply);

            searchView.FindViewById<ImageView>(Resource.Id.search_close_btn)
                ?.SetColorFilter(ThemeService.Instance.TopMenuForegroundColor.ToAndroidColor(),
                    PorterDuff.Mode.Multiply);

            // The hint gets the same color as the typed text, so only its content tells them
            // apart.
            var textView = searchView.FindViewById<TextView>(Resource.Id.search_src_text);
            textView?.SetTextColor(ThemeService.Instance.TopMenuForegroundColor.ToAndroidColor());
            textView?.SetHintTextColor(ThemeService.Instance.TopMenuForegroundColor.ToAndroidColor());
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            // A null item is reported as handled without doing anything.
            if (item == null)
            {
                return true;
            }

            // The drawer toggle gets first chance only while the burger icon is shown; with the
            // back arrow showing, the home item falls through to OnBackPressed.
            if (_drawerToggle.DrawerIndicatorEnabled && _drawerToggle.OnOptionsItemSelected(item))
            {
                return true;
            }

            // android.R.id.home is the toolbar's up button; reaching this point means the back
            // arrow is showing.
            if (item.ItemId == Android.Resource.Id.Home)
            {
                OnBackPressed();
                return true;
            }

            // Other items are delegated only to MvvmCross fragments; anything else reports
            // unhandled.
            if (CurrentFragment != null)
            {
                // The fragment's own result becomes the activity's answer.
                if (CurrentFragment is MvxFragment mvxFragment)
                {
                    return mvxFragment.OnOptionsItemSelected(item);
                }
            }

            return false;
        }

        // Returning false when no MvvmCross fragment is current tells Android not to display the
        // menu.
        public override bool OnPrepareOptionsMenu(IMenu menu)
        {
            // The menu is only prepared by the current MvvmCross fragment; the result is true
            // whatever the fragment did.
            if (CurrentFragment != null)
            {
                if (CurrentFragment is MvxFragment mvxFragment)
                {
                    mvxFragment.OnPrepareOptionsMenu(menu);
                    return true;
                }
            }

            return false;
        }

        // SetBurgerMenu and SetBackArrow switch the same toggle between its drawer icon and the
        // tinted up arrow; SyncState redraws it straight away.
        public void SetBurgerMenu()
        {
            _drawerToggle.DrawerIndicatorEnabled = true;
            _drawerToggle.SyncState();
        }

        // The theme's up indicator is tinted to match the top menu before replacing the burger
        // icon.
        public void SetBackArrow()
        {
            // ThemeUpIndicator is the theme's up-arrow drawable, tinted directly here with the
            // foreground color.
            var backIcon = DrawerToggleDelegate.ThemeUpIndicator;
            backIcon.SetTint(ThemeService.Instance.TopMenuForegroundColor.ToAndroidColor());
            _drawerToggle.SetHomeAsUpIndicator(backIcon);
            _drawerToggle.DrawerIndicatorEnabled = false;
            _drawerToggle.SyncState();
        }

        // HideBackArrow hides the whole action bar as well as the up arrow, and ShowBackArrow
        // shows both again.
        public void HideBackArrow()
        {
            SupportActionBar.SetDisplayHomeAsUpEnabled(false);
            SupportActionBar.Hide();
        }

        public void ShowBackArrow()
        {
            SupportActionBar.SetDisplayHomeAsUpEnabled(true);
            SupportActionBar.Show();
        }

        // Pops back to the newest entry whose view model is HomeViewModel, following GoBackTo's
        // rules.
        public void GoBackHome()
        {
            GoBackTo(typeof(HomeViewModel));
        }

        // The loop runs itemCount + 1 times; the extra pop on an empty stack has nothing to
        // remove. IllegalStateException, raised for example when state is already saved, is only
        // logged.
        public void ClearBackStack(bool backHome = false)
        {
            // With backHome set, the home screen is navigated to after the pops; that navigation
            // is not awaited.
            try
            {
                var fragmentManager = SupportFragmentManager;
                // The count is read once before popping, since each immediate pop lowers
                // BackStackEntryCount.
                var itemCount = SupportFragmentManager.BackStackEntryCount;

                for (var i = 0; i <= itemCount; i++)
                {
                    fragmentManager.PopBackStackImmediate();
                }

                if (backHome)
                {
                    NavigationService.Instance.Navigate<HomeViewModel>();
                }
            }
            catch (IllegalStateException e)
            {
                AppLogger.Instance.TrackException(e);
            }
        }

        // Passing shouldResetToolbar reattaches _toolbar as the support action bar before it is
        // shown.
        public void ShowToolbar(bool shouldResetToolbar = false)
        {
            if (_toolbar == null) return;
            if (shouldResetToolbar)
            {
                SetSupportActionBar(_toolbar);
            }

            SupportActionBar?.Show();
        }

        public void HideToolbar()
        {
            if (_toolbar == null) return;
            SupportActionBar?.Hide();
        }

        // Re-expands the app bar and lets the toolbar scroll away and re-enter on scroll.
        public void ExpandToolbar(bool animate = false)
        {
            // The casts assume the toolbar sits directly in an AppBarLayout and uses its layout
            // params.
            var appBarLayout = (AppBarLayout)_toolbar.Parent;
            appBarLayout.SetExpanded(true, animate);
            var toolbarParams = (AppBarLayout.LayoutParams)_toolbar.LayoutParameters;
            toolbarParams.ScrollFlags =
                AppBarLayout.LayoutParams.ScrollFlagScroll | AppBarLayout.LayoutParams.ScrollFlagEnterAlways |
                AppBarLayout.LayoutParams.ScrollFlagEnterAlwaysCollapsed;
            // The params are assigned back so the toolbar's new scroll flags take effect.
            _toolbar.LayoutParameters = toolbarParams;
        }

        // Re-expands the app bar and pins the toolbar so it no longer scrolls.
        public void LockToolbar(bool animate = false)
        {
            // ScrollFlagNoScroll replaces every earlier flag, undoing what ExpandToolbar set.
            var appBarLayout = (AppBarLayout)_toolbar.Parent;
            appBarLayout.SetExpanded(true, animate);
            var toolbarParams = (AppBarLayout.LayoutParams)_toolbar.LayoutParameters;
            toolbarParams.ScrollFlags = AppBarLayout.LayoutParams.ScrollFlagNoScroll;
            _toolbar.LayoutParameters = toolbarParams;
        }

        // LockedClosed closes the drawer and keeps swipes from opening it until UnlockDrawerMenu
        // runs.
        public void LockDrawerMenu()
        {
            DrawerLayout?.SetDrawerLockMode(DrawerLayout.LockModeLockedClosed);
        }

        public void UnlockDrawerMenu()
        {
            DrawerLayout?.SetDrawerLockMode(DrawerLayout.LockModeUnlocked);
        }

        // Declared async void, so the awaited search and auth calls finish after Android considers
        // the intent delivered.
        protected override async void OnNewIntent(Intent intent)
        {
            // The top-activity tracker is told again about this activity, this time with no
            // bundle.
            if (AndroidService.Instance.CurrentTopActivity is MvxEltariaApplicationCallbacksCurrentTopActivity info)
            {
                info.OnActivityCreated(this, null);
            }

            base.OnNewIntent(intent);

            // Search intents are handled first; the custom tab redirect is only checked when the
            // intent is not a search.
            if (await HandleSearchAction(intent))
            {
                return;
            }

            // Redirect back from a sign-in custom tab; provider, mode and location come from the
            // parameters stored when the sign-in started.
            if ("SplashScreenActivity.ActionCustomTabRedirect" == intent.Action)
            {
                // The redirect URL comes in the intent's "url" extra.
                var url = intent.GetStringExtra("url");
                // Provider, mode and location are read from OAuthService's current parameters,
                // which hold the values of the last sign-in request.
                SocialNetworkNameSdo network = OAuthService.Instance.CurrentAuthenticationParameters.Provider.ToSocialNetworkNameSdo();
                var provider = OAuthService.Instance.CurrentAuthenticationParameters.Provider;
                var mode = OAuthService.Instance.CurrentAuthenticationParameters.AuthorizationMode;
                var location = OAuthService.Instance.CurrentAuthenticationParameters.Location;

                // For token providers in access-token mode a fresh auth URL is requested and a new
                // custom tab opened in Both mode, then the redirect URL is published; all other
                // providers report the URL directly.
                if ((AccessProviderTypeSdo.Token == provider)
                    && (SocialAuthorizationMode.AccessToken ==
                        mode))
                {
                    // true is passed with the provider when the fresh authorization URL is
                    // requested.
                    var authorizationRequestUrlResponse = await AuthenticationService.Instance.GetProviderAuthUrlAsync(provider, true);
                    // When the response is null no new tab is opened, but the authorization
                    // message below is still published.
                    if (authorizationRequestUrlResponse != null)
                        OnProviderAuthRequestMessage(new MvxMsgProviderAuthRequest(this, location, provider,
                            new Uri(authorizationRequestUrlResponse.AuthorizationRequestUrl),
                            new Uri(authorizationRequestUrlResponse.CallbackUrl), SocialAuthorizationMode.Both));

                    // The message carries the original mode, not Both, with no error type set.
                    var message = new MvxMsgProviderAuthorization(this, url, provider, location, mode,
                        OAuthAuthorizationRequestErrorType.None, false, network);
                    EltariaMvxMessenger.Instance.Publish(message);
                }
                else
                {
                    // Non-token providers, or token providers not in access-token mode, report the
                    // URL directly with the derived network name.
                    OAuthService.Instance.ReportOk(url, network);
                }
            }
        }

        // Returns true for any ActionSearch intent once it has been routed, so OnNewIntent stops
        // there; any other intent, or a null one, returns false.
        private async Task<bool> HandleSearchAction(Intent intent)
        {
            if (intent?.Action != Intent.ActionSearch)
            {
                return false;
            }

            // The search field is collapsed before the query is handled.
            CollapseSearch();

            // The query is the SearchManager.QUERY extra of the intent.
            var query = intent.GetStringExtra(SearchManager.Query);
            // Fingerprint unlock is suppressed during the search so it does not interrupt it, and
            // re-enabled afterwards; an exception in between leaves it disabled.
            RootViewModel.ShouldShowFingerprintUnlock = false;

            // Each lookup uses the fragment's Java class name as its tag; a found fragment is cast
            // to that type, and a missing one yields null.
            var searchFragment = (SearchFragment)SupportFragmentManager.FindFragmentByTag(typeof(SearchFragment).FragmentJavaName());
            var membersHubFragment = (MembersHubFragment)SupportFragmentManager.FindFragmentByTag(typeof(MembersHubFragment).FragmentJavaName());
            var adminMembersHubFragment =
                (AdminMembersHubFragment)SupportFragmentManager.FindFragmentByTag(typeof(AdminMembersHubFragment).FragmentJavaName());
            var invitationsHubFragment =
                (InvitationsHubFragment)SupportFragmentManager.FindFragmentByTag(typeof(InvitationsHubFragment)
                    .FragmentJavaName());
            var adminInvitationsHubFragment =
                (AdminInvitationsHubFragment)SupportFragmentManager.FindFragmentByTag(typeof(AdminInvitationsHubFragment)
                    .FragmentJavaName());
            var chatAddUsersFragment =
                (ChatAddUsersFragment)SupportFragmentManager.FindFragmentByTag(typeof(ChatAddUsersFragment)
                    .FragmentJavaName());
            var kudosUserSelectionFragment =
                (KudosUserSelectionFragment)SupportFragmentManager.FindFragmentByTag(typeof(KudosUserSelectionFragment)
                    .FragmentJavaName());

            // The first visible fragment in this order receives the query; if none is visible a
            // new search screen is opened with it.
            if (searchFragment != null && searchFragment.IsVisible)
            {
                // The query becomes the action bar title, and the earlier title is kept in
                // PreviousActionBarTitle.
                SetSupportActionBarTitle(query);
                await searchFragment.ViewModel.LoadSearchQuery(query);
            }
            else if (membersHubFragment != null && membersHubFragment.IsVisible)
            {
                await membersHubFragment.ViewModel.SearchCommand.ExecuteAsync(query);
            }
            else if (adminMembersHubFragment != null && adminMembersHubFragment.IsVisible)
            {
                await adminMembersHubFragment.ViewModel.SearchCommand.ExecuteAsync(query);
            }
            else if (invitationsHubFragment != null && invitationsHubFragment.IsVisible)
            {
                await invitationsHubFragment.ViewModel.SearchCommand.ExecuteAsync(query);
            }
            else if (adminInvitationsHubFragment != null && adminInvitationsHubFragment.IsVisible)
            {
                await adminInvitationsHubFragment.ViewModel.SearchCommand.ExecuteAsync(query);
            }
            else if (chatAddUsersFragment != null && chatAddUsersFragment.IsVisible)
            {
                await chatAddUsersFragment.ViewModel.SearchCommand.ExecuteAsync(query);
            }
            else if (kudosUserSelectionFragment != null && kudosUserSelectionFragment.IsVisible)
            {
                await kudosUserSelectionFragment.ViewModel.SearchCommand.ExecuteAsync(query);
            }
            else
            {
                // The new search screen receives the query as its search term.
                await NavigationService.Instance.Navigate<SearchViewModel, SearchViewModel.Navigation>(new SearchViewModel.Navigation
                {
                    SearchTerm = query
                });
            }

            RootViewModel.ShouldShowFingerprintUnlock = true;

            return true;
        }

        // Declared async void, so the permission handling below is awaited without delaying
        // base.OnResume.
        protected override async void OnResume()
        {
            base.OnResume();

            // All subscriptions deliver on the main thread, so their handlers can touch views
            // directly.
            var messenger = EltariaMvxMessenger.Instance;
            // Subscriptions are made on every resume and removed in OnStop; the ref tokens let the
            // messenger helper replace existing tokens.
            messenger.SubscribeOnMainThread<ShowAndroidPopupRequest>(ref ShowDialogMessageToken,
                OnShowPopupMessageReceived);
            messenger.SubscribeOnMainThread<ToggleSideNavigationMenu>(ref ToggleSideNavigationMenuToken,
                OnToggleSideNavigationMenu);
            messenger.SubscribeOnMainThread<MvxMsgProviderAuthRequest>(ref AuthRequestMessageToken,
                OnProviderAuthRequestMessage);
            messenger.SubscribeOnMainThread<HideSoftKeyboardMessage>(ref HideSoftKeyboardToken,
                OnHideSoftKeyboardMessage);
            messenger.SubscribeOnMainThread<LoadChannelMessage>(ref LoadChannelToken, OnLoadChannelReceived);
            messenger.SubscribeOnMainThread<ToggleAdminDisplayMessage>(ref ToggleAdminDisplayToken,
                OnToggleAdminDisplayMessageReceived);
            messenger.SubscribeOnMainThread<ReportUgcCreationProgressMessage>(ref ReportUgcCreationToken,
                OnReportUgcCreationMessageReceived);
            messenger.SubscribeOnMainThread<CompanyChangedMessage>(ref CompanyChangedToken,
                OnCompanyChangedMessageReceived);
            messenger.SubscribeOnMainThread<GoToBookmarksMessage>(ref GoToBookmarksToken,
                OnGoToBookmarksMessageReceived);
            messenger.SubscribeOnMainThread<GoToMyContentsMessage>(ref GoToMyContentsToken,
                GoToMyContentsMessageReceived);
            messenger.SubscribeOnMainThread<UserLeftRoomMessage>(ref UserLeftRoomToken, UserLeftRoomMessageReceived);
            messenger.SubscribeOnMainThread<LogOffMessage>(ref LogOffToken, LogOffMessageReceived);
            messenger.SubscribeOnMainThread<ShowFanzoneMessage>(ref ShowFanzoneToken, ShowFanzoneMessageReceived);
            messenger.SubscribeOnMainThread<ShowChatRoomMessage>(ref ShowChatRoomToken, ShowChatRoomMessageReceived);

            // A connection check is forced every time the activity comes to the front.
            ConnectionService.Instance.ForceConnectionCheck();

            // Permission results are stored in OnRequestPermissionsResult and acted on here, once
            // the activity is resumed, then cleared so they run only once.
            if (_currentRequestPermissionResult != null)
            {
                await HandleRequestPermissionResult(_currentRequestPermissionResult);
                _currentRequestPermissionResult = null;
            }

            // While the chat messages screen is current, the background services are not resumed
            // here, and the music volume stream is not set.
            if (CurrentFragment != null && CurrentFragment is ChatMessagesFragment)
            {
                return;
            }

            // Signal, notification and chat services are resumed without awaiting, in the order
            // their pause counterparts run in OnPause.
            ViewModel.ResumeSignalRServiceCommand.Execute();
            ViewModel.ResumeNotificationServiceCommand.Execute();
            ViewModel.ResumeChatServiceCommand.Execute();

            // Hardware volume keys then adjust music volume while this activity is in front.
            this.VolumeControlStream = Stream.Music;
        }

        // OnRestart runs only when the activity comes back from stopped, not on first creation.
        protected override void OnRestart()
        {
            base.OnRestart();

            if (CurrentFragment != null)
            {
                // Challenge status is checked on restart except on the screens that presumably
                // handle it themselves, WhatsUp and challenge detail.
                if (CurrentFragment is not WhatsUpFragment && CurrentFragment is not ChallengeDetailFragment)
                {
                    EltariaMvxMessenger.Instance.Publish(new CheckChallengeStatusMessage(this));
                }
            }

            // The share worker clear message is published on every restart, whatever screen is
            // current.
            EltariaMvxMessenger.Instance.Publish(new ShareWorkerClearMessage(this));
        }

        protected override void OnPause()
        {
            base.OnPause();

            // Services keep running while the chat screen shows its image or document picker,
            // since the picker pauses this activity.
            if (CurrentFragment != null)
            {
                if (CurrentFragment is ChatMessagesFragment chatMessagesFragment)
                {
                    if (chatMessagesFragment.IsDisplayingImagePicker || chatMessagesFragment.IsDisplayingDocPicker)
                    {
                        return;
                    }
                }
            }

            // These mirror the resume commands in OnResume and run on every pause except during
            // the chat pickers.
            ViewModel.PauseSignalRServiceCommand.Execute();
            ViewModel.PauseNotificationServiceCommand.Execute();
            ViewModel.PauseChatServiceCommand.Execute();
        }

        // This handler stays subscribed after OnStop, so chat room requests are acted on even
        // while the activity is stopped.
        private async void ShowChatRoomMessageReceived(ShowChatRoomMessage message)
        {
            if (CurrentFragment != null)
            {
                // An open non-system chat room is switched in place by message; otherwise a new
                // chat screen is pushed with Home as its return target. Nothing happens while no
                // fragment is current.
                if (CurrentFragment is ChatMessagesFragment fragment &&
                    fragment.ViewModel.RoomKey != PushGroupKeySdo.System)
                {
                    EltariaMvxMessenger.Instance.Publish(new ChangeCurrentChatRoomMessage(this, message.RoomId,
                        message.GroupKey,
                        message.RoomName, message.ConversationType, message.MediaShortId, message.IsMuted, message.OtherParticipantId));
                    return;
                }

                // HomeViewModel is passed as the return target together with the room's encryption
                // type and participant id.
                await NavigationService.Instance.Navigate<ChatMessagesViewModel, ChatMessagesViewModel.Navigation>(
                    new ChatMessagesViewModel.Navigation(message.ConversationType, message.RoomName, message.GroupKey,
                    message.RoomId, message.MediaShortId,
                        message.IsMuted, typeof(HomeViewModel), message.RoomEncryptionType, message.OtherParticipantId));
            }
        }

        private async void ShowFanzoneMessageReceived(ShowFanzoneMessage message)
        {
            // Nothing happens when no fragment is current; inside the competition hub only the tab
            // changes.
            if (CurrentFragment != null)
            {
                if (CurrentFragment is not CompetitionHubFragment)
                {
                    // true and null are passed in the navigation for the leaderboard screen.
                    await NavigationService.Instance.Navigate<CompetitionLeaderboardViewModel, CompetitionLeaderboardViewModel.Navigation>(
                        new CompetitionLeaderboardViewModel.Navigation(true, null));
                }
                else
                {
                    // Inside the competition hub, a tab message replaces a new navigation.
                    EltariaMvxMessenger.Instance.Publish(new GoToFanzoneTabMessage(this));
                }
            }
        }

        private void OnLoadChannelReceived(LoadChannelMessage message)
        {
            // Returning home first makes the channel change apply on the home screen.
            GoBackHome();

            // The channel id from the message is republished as a channel activation event.
            EltariaMvxMessenger.Instance.Publish(new MvxChangeChannelActivationEvent(this,
                message.ChannelId));
        }

        private void OnHideSoftKeyboardMessage(HideSoftKeyboardMessage message)
        {
            HideSoftKeyboard();
        }

        // Used by the message handler and by callers; any exception is logged rather than thrown.
        // Without a focused view there is no window token to close the keyboard from.
        public void HideSoftKeyboard()
        {
            try
            {
                if (CurrentFocus == null)
                {
                    return;
                }

                // Flag 0 hides the keyboard without extra conditions, and clearing focus keeps the
                // field from holding focus afterward.
                var imm = (InputMethodManager)GetSystemService(InputMethodService);
                imm?.HideSoftInputFromWindow(CurrentFocus.WindowToken, 0);
                CurrentFocus.ClearFocus();
            }
            catch (System.Exception e)
            {
                AppLogger.Instance.TrackException(e);
            }
        }

        // Also called directly from OnNewIntent; the builder copies callback, calling URI,
        // provider, location and mode from the message into the parameters for the custom tab.
        private void OnProviderAuthRequestMessage(MvxMsgProviderAuthRequest message)
        {
            var builder = new AuthenticationParametersBuilder();
            var args = builder.CallbackUri(message.CallbackUri)
                .CallingUri(message.CallingUri)
                .Provider(message.Provider)
                .Location(message.RequestLocation)
                .AuthorizationMode(message.AuthorizationMode)
                .Build();
            // The empty callback means nothing runs here after the tab is launched.
            this.OpenCustomTab(args, () => { });
        }

        private void OnShowPopupMessageReceived(ShowAndroidPopupRequest message)
        {
            // The popup shows itself through this activity's fragment manager.
            message.ShowPopup(SupportFragmentManager);
        }

        private void OnToggleSideNavigationMenu(ToggleSideNavigationMenu message)
        {
            if (message.MenuShouldBeVisible)
            {
                DrawerLayout?.OpenDrawer(_navigationLayout);
            }
            else
            {
                DrawerLayout?.CloseDrawer(_navigationLayout);
            }
            // The profile change message is published on every toggle, whether the drawer opens or
            // closes.
            EltariaMvxMessenger.Instance.Publish(new UserProfileChangedMessage("delay"));
        }

        // Facebook unregistration runs first, pairing with the registration in OnCreate.
        protected override void OnDestroy()
        {
            EltariaTools.Instance.FacebookCallbackManager.UnregisterActivity();

            // Playback is paused before the browser is disconnected so audio does not keep playing
            // after the activity is gone.
            if (MediaController != null)
            {
                if (MediaController.PlaybackState is { State: Android.Media.Session.PlaybackStateCode.Playing })
                {
                    MediaController.GetTransportControls().Pause();
                }
            }

            // Disconnect is called only when connected; the browser is then disposed and the field
            // set to null so OnStart and MediaBrowserCallback see no browser.
            if (MediaBrowser != null)
            {
                if (MediaBrowser.IsConnected)
                    MediaBrowser.Disconnect();
                MediaBrowser.Dispose();
                MediaBrowser = null;
            }

            if (_audioPlayerView != null)
            {
                _audioPlayerView.ShowDetails -= Reader_Click;
            }

            base.OnDestroy();
        }

        // Connect is asynchronous; the result arrives in MediaBrowserCallback.OnConnected, which
        // builds the MediaController.
        protected override void OnStart()
        {
            base.OnStart();
            // The browser is created in OnCreate and disposed in OnDestroy; Connect throws
            // IllegalStateException if a connection is already in progress, which is only logged.
            if (MediaBrowser != null)
            {
                if (!MediaBrowser.IsConnected)
                {
                    try
                    {
                        MediaBrowser.Connect();
                    }
                    catch (IllegalStateException ex)
                    {
                        AppLogger.Instance.TrackException(ex);
                    }
                }
            }
        }

        // ShowChatRoomToken is not removed here, so that subscription stays active after OnStop.
        protected override void OnStop()
        {
            // Unsubscribing before base.OnStop pairs with the subscriptions in OnResume, so a
            // stopped activity does not react to these messages.
            var messenger = EltariaMvxMessenger.Instance;
            messenger.Unsubscribe<ShowAndroidPopupRequest>(ref ShowDialogMessageToken);
            messenger.Unsubscribe<ToggleSideNavigationMenu>(ref ToggleSideNavigationMenuToken);
            messenger.Unsubscribe<MvxMsgProviderAuthRequest>(ref AuthRequestMessageToken);
            messenger.Unsubscribe<HideSoftKeyboardMessage>(ref HideSoftKeyboardToken);
            messenger.Unsubscribe<LoadChannelMessage>(ref LoadChannelToken);
            messenger.Unsubscribe<ToggleAdminDisplayMessage>(ref ToggleAdminDisplayToken);
            messenger.Unsubscribe<ReportUgcCreationProgressMessage>(ref ReportUgcCreationToken);
            messenger.Unsubscribe<CompanyChangedMessage>(ref CompanyChangedToken);
            messenger.Unsubscribe<GoToBookmarksMessage>(ref GoToBookmarksToken);
            messenger.Unsubscribe<GoToMyContentsMessage>(ref GoToMyContentsToken);
            messenger.Unsubscribe<UserLeftRoomMessage>(ref UserLeftRoomToken);
            messenger.Unsubscribe<LogOffMessage>(ref LogOffToken);
            messenger.Unsubscribe<ShowFanzoneMessage>(ref ShowFanzoneToken);

            base.OnStop();
        }

        // Drawer-opened handler; same steps as HideSoftKeyboard() but without catching exceptions.
        public void HideSoftKeyboard(object sender, ActionBarDrawerEventArgs actionBarDrawerEventArgs)
        {
            if (CurrentFocus == null)
            {
                return;
            }

            var imm = (InputMethodManager)GetSystemService(InputMethodService);
            imm?.HideSoftInputFromWindow(CurrentFocus.WindowToken, 0);
            CurrentFocus.ClearFocus();
        }

        // Focus is requested first so the input method has a target view; the input method manager
        // is assumed to be available.
        public void ShowSoftKeyboard(View view)
        {
            var imm = (InputMethodManager)GetSystemService(InputMethodService);
            view.RequestFocus();
            imm.ShowSoftInput(view, 0);
        }

        // Pops fragments until the top entry's view model is of the given type. Given an empty
        // back stack it runs OnBackPressed instead, and it stops once only one entry would be
        // left, so the stack is never fully emptied.
        public void GoBackTo(Type viewModelType)
        {
            if (viewModelType == null)
            {
                return;
            }

            try
            {
                // Example: with entries [Home, A, B] and Home as the target, B and then A are
                // popped, leaving Home on top.
                int itemCount = SupportFragmentManager.BackStackEntryCount;
                if (itemCount <= 0)
                {
                    OnBackPressed();
                    return;
                }

                // The top entry is the one at index count minus one.
                var entry = SupportFragmentManager.GetBackStackEntryAt(itemCount - 1);

                // Lookup assumes each back stack entry's name equals its fragment tag and that the
                // fragment is an MvxFragment.
                var fragment = (MvxFragment)SupportFragmentManager.FindFragmentByTag(entry.Name);
                if (fragment.ViewModel.GetType() == viewModelType)
                {
                    return;
                }

                // PopBackStackImmediate removes the entry at once, so the count can be lowered and
                // the new top read at once.
                SupportFragmentManager.PopBackStackImmediate();
                itemCount--;

                // With a single entry [A] and Home as target, A is popped, itemCount becomes 0 and
                // the method returns without finding Home.
                if (itemCount <= 0)
                {
                    return;
                }

                entry = SupportFragmentManager.GetBackStackEntryAt(itemCount - 1);
                fragment = (MvxFragment)SupportFragmentManager.FindFragmentByTag(entry.Name);

                // Every pass pops one entry and reads the new top, stopping on a matching view
                // model or an empty count.
                while (fragment.ViewModel.GetType() != viewModelType)
                {
                    SupportFragmentManager.PopBackStackImmediate();
                    itemCount--;

                    if (itemCount <= 0)
                    {
                        return;
                    }

                    entry = SupportFragmentManager.GetBackStackEntryAt(itemCount - 1);
                    fragment = (MvxFragment)SupportFragmentManager.FindFragmentByTag(entry.Name);
                }
            }
            catch (IllegalStateException e)
            {
                AppLogger.Instance.TrackException(e);
                // can occur if back is pressed during fragment navigation
            }
        }

        // Results are checked in order: Facebook SDK, web file chooser, fingerprint password, then
        // gallery media; any exception ends in a logged error and an error toast.
        protected override void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent data)
        {
            try
            {
                // The Facebook SDK callback manager gets first chance at every result.
                if (EltariaTools.Instance.FacebookCallbackManager.CallbackManager.OnActivityResult(requestCode,
                    (int)resultCode, data))
                {
                    return;
                }

                // The web view's file chooser gets the raw result code and intent through the
                // messenger.
                if (requestCode == FileChooserWebChromeClient.OpenFileChooser)
                {
                    EltariaMvxMessenger.Instance.Publish(new FileChooserMessage(this, resultCode, data));
                    return;
                }

                // Only whether the result was Ok is passed on for the password request.
                if (requestCode == FingerprintAuthenticationFragment.GetPassword)
                {
                    EltariaMvxMessenger.Instance.Publish(new GetPasswordMessage(this, resultCode == Result.Ok));
                    return;
                }

                // Media is processed only for an Ok result; a cancelled gallery selection does
                // nothing.
                if (requestCode == ImageGalleryClient.ChooseMedia && resultCode == Result.Ok)
                {
                    // Picker items carry MIME type, size, name, dimensions, orientation, duration
                    // and content URI.
                    var images = MediaPicker.ObtainMediaPickerItems(data);

                    var result = new List<MediaInfos>();
                    foreach (var image in images)
                    {
                        // Videos are checked against the video limit and everything else against
                        // the image limit from the current company's feature settings.
                        int? maxSize = MimeType.IsVideo(image.MimeType)
                            ? EltariaApp.Instance.CurrentCompanyParameters.FeaturesConfigurations
                                .MobileVideoMaxUploadSize
                            : EltariaApp.Instance.CurrentCompanyParameters.FeaturesConfigurations
                                .MobileImageMaxUploadSize;

                        // One file over its type's size limit shows an error and aborts the whole
                        // selection, so no media is reported; a null limit means no limit.
                        if (maxSize is not null && image.Size > maxSize)
                        {
                            var warningMessage = new MvxMsgToast(this, ToastMessageType.Error,
                                ToastDestination.Both, MvxMsgToast.ToastLength.Long,
                                string.Format(ChatStrings.TxtErrorFileSizeMessage,
                                    ToastMessageHelper.FormatFileSize(maxSize.Value))
                            );

                            XService.Instance.ToasterClient.DisplayToast(warningMessage);
                            return;
                        }

                        // Only the text before the first dot is kept as file name, e.g.
                        // "photo.edit.jpg" becomes "photo".
                        var splitData = image.DisplayName.Split(".");
                        // Width and height are copied into long values, then swapped for rotated
                        // images.
                        long width = image.Width;
                        long height = image.Height;
                        // For 90 or 270 degree rotations width and height are swapped so they
                        // describe the displayed image.
                        if (image.Orientation == 90 || image.Orientation == 270)
                        {
                            height = image.Width;
                            width = image.Height;
                        }

                        // The content URI is passed as the openable data, so the files are not
                        // copied here.
                        result.Add(new MediaInfos
                        {
                            Duration = image.Duration,
                            Extension = image.MimeType.GetExtension(),
                            Filename = splitData[0],
                            MediaType = image.GetMediaCenterType(),
                            Size = image.Size,
                            OpenableData = image.ContentUri,
                            MimeType = image.MimeType,
                            Width = width,
                            Height = height
                        });
                    }

                    // Listeners get all chosen media in one call, in picker order.
                    XService.Instance.ImageGalleryClient.RaiseMediasChosenFromGallery(result);
                }
            }
            catch (System.Exception e)
            {
                // The error toast reuses the share-content media submission error text.
                AppLogger.Instance.TrackException(e);
                ToastMessagingService.Instance.SendToast(this, ToastMessageType.Error,
                    CoreError.CoreShareContentSubmitMediaAsync, MvxMsgToast.ToastLength.Short,
                    ToastDestination.Both);
            }
        }

        #region Search Handling

        // Called by the search routing with the query as title.
        public void SetSupportActionBarTitle(string title)
        {
            // The previous title is kept so it can be restored after the search.
            PreviousActionBarTitle = SupportActionBar.Title;
            SupportActionBar.Title = title;
        }

        // Raised by SearchListener from the SearchView callbacks; the sender is the listener, not
        // the activity.
        public event EventHandler SearchClicked;
        public event EventHandler SearchClosed;
        public event EventHandler<string> SearchQueryChanged;
        public event EventHandler<string> SearchQuerySubmitted;

        // With submit true, SearchView also runs its submit path, which ends in a new ActionSearch
        // intent.
        public void SetQuery(string query, bool submit)
        {
            var searchView = (SearchView)OptionsMenu.FindItem(Resource.Id.topAction_search).ActionView;
            searchView.SetQuery(query, submit);
        }

        #endregion

        // Declared async void, so the awaited navigation runs after the message has been
        // delivered. For example, in user mode a show request from another sender clears the menu
        // selection, sets the admin bar, rebuilds the admin root and then sets IsAdminDisplay to
        // true.
        private async void OnToggleAdminDisplayMessageReceived(ToggleAdminDisplayMessage message)
        {
            // Admin mode opened from the admin post detail viewer also navigates to the admin
            // content screen; this sender is matched by type name.
            if (message.Sender.GetType().Name == "AdminPostDetailViewer")
            {
                // From the admin post detail viewer only a switch into admin mode is acted on; a
                // hide request from it changes no screen but still sets IsAdminDisplay to false.
                if (message.ShouldShowAdminDisplay && !IsAdminDisplay)
                {
                    if (CurrentFragment is MvxFragment currentFragment)
                    {
                        currentFragment.ClearLeftMenuSelection(false);
                    }

                    InitAdminActionBar();
                    await InitAdminRootFragment();
                    await NavigationService.Instance.Navigate<AdminContentViewModel>();
                }
            }
            else
            {
                // Repeated requests for the current mode change no screens, and only the flag is
                // set again.
                if (message.ShouldShowAdminDisplay)
                {
                    if (!IsAdminDisplay)
                    {
                        if (CurrentFragment is MvxFragment currentFragment)
                        {
                            currentFragment.ClearLeftMenuSelection(false);
                        }

                        InitAdminActionBar();
                        await InitAdminRootFragment();
                    }
                }
                else if (IsAdminDisplay)
                {
                    // On leaving admin mode the menu selection is cleared with true, then the user
                    // bar and user root are restored.
                    if (CurrentFragment is MvxFragment currentFragment)
                    {
                        currentFragment.ClearLeftMenuSelection(true);
                    }

                    InitUserActionBar();
                    await InitUserRootFragment();
                }
            }

            // The flag is set last, after the screens have been rebuilt, so the checks above see
            // the old mode.
            IsAdminDisplay = message.ShouldShowAdminDisplay;
        }

        // Puts the theme's top-menu background back after admin mode.
        private void InitUserActionBar()
        {
            SupportActionBar.SetBackgroundDrawable(
                new ColorDrawable(ThemeService.Instance.TopMenuBackgroundColor.ToAndroidColor()));
        }

        // The back stack is emptied before home is shown, so back from home does not return to
        // admin screens.
        private async Task InitUserRootFragment()
        {
            ClearBackStack();
            await NavigationService.Instance.Navigate<HomeViewModel>();
        }

        // The admin bar uses the light_admin_primary color resource, and an action bar built with
        // default builder settings reformats the options menu.
        private void InitAdminActionBar()
        {
            SupportActionBar.SetBackgroundDrawable(
                new ColorDrawable(new Color(ContextCompat.GetColor(this, Resource.Color.light_admin_primary))));

            var actionBar = new EltariaActionBarBuilder().Build();
            FormatEltariaMenu(actionBar);
        }

        private async Task InitAdminRootFragment()
        {
            // CurrentFragment is cleared before the stack is emptied so back handling does not act
            // on the old user fragment.
            CurrentFragment = null;
            ClearBackStack();
            // The title is cleared so no user screen title stays above the admin home.
            SupportActionBar.Title = string.Empty;
            await NavigationService.Instance.Navigate<AdminHomeViewModel>();
        }

        // For example, a completed report arriving while Home is shown is stored; once My Contents
        // later gets a progress message it shows the new one and drops it when completed.
        private void OnReportUgcCreationMessageReceived(ReportUgcCreationProgressMessage message)
        {
            if (CurrentFragment is not null)
            {
                // Progress is ignored while the profile or share-link step 1 screen is current.
                if (CurrentFragment is NewUserProfileFragment
                    || CurrentFragment is ShareLinkStep1Fragment)
                {
                    return;
                }
            }

            // The newest progress replaces the earlier one even when no fragment is current.
            CurrentReportViewModel = message.ReportViewModel;

            if (CurrentFragment != null)
            {
                if (CurrentFragment is MyContentsFragment fragment)
                {
                    fragment.UpdateProgress(CurrentReportViewModel);

                    // A finished or cancelled report is dropped only once My Contents has shown
                    // it; elsewhere it is kept for later display.
                    if (CurrentReportViewModel.IsCompleted || CurrentReportViewModel.IsCancelled)
                    {
                        CurrentReportViewModel = null;
                    }
                }
            }
        }

        // Company change resets navigation and the pending upload, then reapplies the new
        // company's theme colors to the toolbar, search view and audio player.
        private void OnCompanyChangedMessageReceived(CompanyChangedMessage message)
        {
            // Navigation goes home first, and then theme colors are read again from ThemeService
            // for the new company.
            GoBackHome();
            CurrentReportViewModel = null;
            SupportActionBar.SetBackgroundDrawable(
                new ColorDrawable(ThemeService.Instance.TopMenuBackgroundColor.ToAndroidColor()));
            ColorizeToolbar(_toolbar);
            // The search view is looked up through the stored options menu and recolored like the
            // toolbar.
            var searchView = (SearchView)OptionsMenu?.FindItem(Resource.Id.topAction_search).ActionView;
            ColorizeSearchView(searchView);
            // The audio player's layout is initialized again so it takes the new company's
            // settings.
            _audioPlayerView.InitLayout();
        }

        // The bookmarks command runs only when the current fragment is the home fragment after
        // GoBackHome; otherwise nothing is opened.
        private void OnGoToBookmarksMessageReceived(GoToBookmarksMessage message)
        {
            GoBackHome();
            if (CurrentFragment is HomeFragment homeFragment)
            {
                homeFragment.ViewModel.ShowMyBookmarksCommand.Execute();
            }
        }

        // My Contents is pushed on top of home, and the navigation is not awaited.
        private void GoToMyContentsMessageReceived(GoToMyContentsMessage message)
        {
            GoBackHome();
            NavigationService.Instance.Navigate<MyContentsViewModel>();
        }

        // Leaving a room returns to the newest chat list entry on the back stack.
        private void UserLeftRoomMessageReceived(UserLeftRoomMessage message)
        {
            GoBackTo(typeof(ChatViewModel));
        }

        // Log off empties the back stack and finishes this activity; no other screen is started
        // here.
        private void LogOffMessageReceived(LogOffMessage message)
        {
            ClearBackStack();
            Finish();
        }

        // Only stored here; OnResume handles it so navigation and dialogs run with the activity in
        // front. A newer result replaces an unhandled earlier one.
        public override void OnRequestPermissionsResult(int requestCode, string[] permissions,
            [GeneratedEnum] Permission[] grantResults)
        {
            // The raw arrays are kept as they are; HandleRequestPermissionResult checks their
            // length.
            _currentRequestPermissionResult = new RequestPermissionResult
            {
                RequestCode = requestCode,
                Permissions = permissions,
                GrantResults = grantResults
            };
        }

        // Only the write-storage and record-audio request codes are acted on; any other code is
        // ignored.
        private async Task HandleRequestPermissionResult(RequestPermissionResult result)
        {
            if (result.RequestCode == (int)RequestPermissionCode.WriteExternalStorage)
            {
                // Exactly one granted permission is required; the stored origin decides which
                // pending action to replay, and its saved parameters are cleared after use.
                if (result.GrantResults.Length == 1 && result.GrantResults[0] == Permission.Granted)
                {
                    // The origin set when the request was made decides which saved action to
                    // replay; an origin with no matching case does nothing.
                    switch (SplashScreen.CurrentRequestPermissionOrigin)
                    {
                        // The gallery opens with the parameters saved when permission was
                        // requested, then those are cleared so a later grant does not reopen it.
                        case RequestPermissionOrigin.InsideAppOpenGallery:
                            if (ImageGalleryClient.CurrentImageGalleryClientParameters is not null)
                            {
                                XService.Instance.ImageGalleryClient.ShowImageGallery(
                                    ImageGalleryClient.CurrentImageGalleryClientParameters.ViewModelSourceType,
                                    ImageGalleryClient.CurrentImageGalleryClientParameters.AllowMultiple,
                                    ImageGalleryClient.CurrentImageGalleryClientParameters.AllowTakingPicture,
                                    ImageGalleryClient.CurrentImageGalleryClientParameters.AllowVideo,
                                    ImageGalleryClient.CurrentImageGalleryClientParameters.MaxVideoSize);

                                ImageGalleryClient.CurrentImageGalleryClientParameters = null;
                            }

                            break;
                        case RequestPermissionOrigin.DownloadMedia:
                            if (ImageGalleryClient.CurrentDowloadedBitmap is not null)
                            {
                                // The saved bitmap is cleared before the outcome is checked, so a
                                // failed download shows no toast here and is not retried.
                                var isSuccess =
                                    await XService.Instance.ImageGalleryClient.DownloadMedia(
                                        ImageGalleryClient.CurrentDowloadedBitmap);
                                ImageGalleryClient.CurrentDowloadedBitmap = null;
                                if (isSuccess)
                                {
                                    ToastMessagingService.Instance.SendToast(this, ToastMessageType.Success,
                                        ImageGalleryStrings.TxtImageDownloaded, MvxMsgToast.ToastLength.Short,
                                        ToastDestination.Both);
                                }
                            }

                            break;
                        // The saved image URL and text are used once, then cleared.
                        case RequestPermissionOrigin.ShareInstagram:
                            if (InstagramClient.CurrentInstagramShareParams is not null)
                            {
                                await XService.Instance.InstagramClient.SaveAndOpenInstagram(
                                    InstagramClient.CurrentInstagramShareParams.ImageUrl,
                                    InstagramClient.CurrentInstagramShareParams.ContentText);
                                InstagramClient.CurrentInstagramShareParams = null;
                            }

                            break;
                        // The saved URI is downloaded through the core download service and its
                        // parameters cleared.
                        case RequestPermissionOrigin.DownloadManager:
                            if (AndroidDownloadManager.CurrentDownloadManagerParams is not null)
                            {
                                await CoreDownloadService.Instance.Download(AndroidDownloadManager
                                    .CurrentDownloadManagerParams.Uri);
                                AndroidDownloadManager.CurrentDownloadManagerParams = null;
                            }

                            break;
                    }
                }
                else
                {
                    // A refusal from the download manager also closes the Instagram video share
                    // screen before the library error dialog is shown.
                    if (SplashScreen.CurrentRequestPermissionOrigin == RequestPermissionOrigin.DownloadManager)
                    {
                        EltariaMvxMessenger.Instance.Publish(new CloseInstagramShareVideoMessage(this));
                    }

                    // Every refused storage request, whatever its origin, ends in the library
                    // error dialog.
                    await NavigationService.Instance.Navigate<GenericLabelDialogViewModel, GenericLabelDialogViewModel.Navigation>(
                        new GenericLabelDialogViewModel.Navigation(Ugc.TxtUgcCannotReachLibrary));
                }
            }
            else if (result.RequestCode == (int)RequestPermissionCode.RecordAudio)
            {
                // Only the chat audio recorder origin starts recording on a grant; it is cast to
                // the concrete Android client to call StartRecording.
                if (result.GrantResults.Length == 1 && result.GrantResults[0] == Permission.Granted)
                {
                    switch (SplashScreen.CurrentRequestPermissionOrigin)
                    {
                        case RequestPermissionOrigin.ChatAudioRecordClient:
                            ((ChatAudioRecordClient)XService.Instance.ChatAudioRecordClient).StartRecording();
                            break;
                    }
                }
                else
                {
                    // A refused microphone request shows the microphone refusal dialog.
                    await NavigationService.Instance.Navigate<GenericLabelDialogViewModel, GenericLabelDialogViewModel.Navigation>(
                        new GenericLabelDialogViewModel.Navigation(Ugc.TxtAudioMicAuthorizationRefused));
                }
            }
        }

        // Sends taps on the toolbar navigation icon to the activity's OnBackPressed, so the back
        // arrow follows the same rules as the system back button.
        private class BackClickListener : Java.Lang.Object, View.IOnClickListener
        {
            private readonly Activity _activity;

            public BackClickListener(Activity activity)
            {
                _activity = activity;
            }

            public void OnClick(View v)
            {
                _activity.OnBackPressed();
            }
        }

        // Creates the media controller once the audio service is connected and hands it to the
        // global player client; nothing is done if the browser was already released.
        private class MediaBrowserCallback : MediaBrowser.ConnectionCallback
        {
            /// <summary>
            /// Holds the activity so the callback can read its browser and set its media
            /// controller.
            /// </summary>
            private RootActivity _activity;
            public MediaBrowserCallback(RootActivity activity)
            {
                _activity = activity;
            }

            /// <summary>
            /// Runs after MediaBrowser.Connect from OnStart succeeds.
            /// </summary>
            public override void OnConnected()
            {
                base.OnConnected();
                if (_activity.MediaBrowser != null)
                {
                    MediaSession.Token token = _activity.MediaBrowser.SessionToken;
                    // Setting Activity.MediaController directs media key and volume events to the
                    // audio service session, and the same controller is handed to the global
                    // player client.
                    _activity.MediaController = new Android.Media.Session.MediaController(_activity, token);
                    ((GlobalPlayerClient)XService.Instance.GlobalPlayerClient).InitMediaController(_activity.MediaController);
                }
            }

            /// <summary>
            /// A failed connection is only logged; no retry happens here, but the next OnStart
            /// tries to connect again.
            /// </summary>
            public override void OnConnectionFailed()
            {
                base.OnConnectionFailed();
                AppLogger.Instance.TrackEvent("MediaBrowser connection failed");
            }

            public override void OnConnectionSuspended()
            {
                base.OnConnectionFailed();
                AppLogger.Instance.TrackEvent("MediaBrowser connection suspended");
            }
        }
    }
}
