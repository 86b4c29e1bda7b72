/*
 * Drives several screens' view models end to end: each test opens a view model through
 * ViewModelHost, while FakeWebApi answers under the versioned API path and records each request's
 * path and body. Assertions read the view models' collections and flags, the toasts the host kept
 * and the requests received. Tests that change app-wide state (current company, signed-in token,
 * user profile, the cached audio player) restore or clear it in finally blocks. The integrity
 * tests initialize a new IoC container with their own Android globals, top activity and security
 * client, ahead of building the security service.
 */
using Android.App;
using Android.Content;
using Eltaria.DataObject.Abuse;
using Eltaria.DataObject.Mobile;
using Eltaria.DataObject.User;
using Eltaria.DataObject.User.Profile;
using Eltaria.Mobile.Client;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Common.Configuration;
using Eltaria.Mobile.Common.Models.Authentication;
using Eltaria.Mobile.Common.Models.ToastMessaging;
using Eltaria.Mobile.Core.CrossPlugins;
using Eltaria.Mobile.Core.CrossPlugins.Security;
using Eltaria.Mobile.Core.Messenging;
using Eltaria.Mobile.Core.Messenging.Audio;
using Eltaria.Mobile.Core.Services.Preferences;
using Eltaria.Mobile.Core.Services.SecureStorage;
using Eltaria.Mobile.Core.Services.Security;
using Eltaria.Mobile.Core.ViewModels.AppIntegrity;
using Eltaria.Mobile.Core.ViewModels.Audio;
using Eltaria.Mobile.Core.ViewModels.Channels;
using Eltaria.Mobile.Core.ViewModels.Companies;
using Eltaria.Mobile.Core.ViewModels.MyApps;
using Eltaria.Mobile.Core.ViewModels.ReportContent;
using Eltaria.Mobile.Core.ViewModels.UserRequest;
using MvvmCross.IoC;
using MvvmCross.Platforms.Android;
using Newtonsoft.Json.Linq;
using Renlaro.Eltaria.Mobile.Droid.CrossImplementations.Audio;
using Renlaro.Eltaria.Mobile.Droid.Extension.Security;
using Renlaro.Eltaria.Mobile.Droid.Services;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.Companies;
using System.Reflection;
using Xunit;
using static Eltaria.Tests.ViewModelHost;

namespace Eltaria.Tests
{
    /// <summary>
    /// Channels, my apps, companies, user requests, report content, app integrity and the global
    /// audio player through their screens, as the app's setup joins them (ViewModelHost), against the web API on this machine
    /// (FakeWebApi).
    /// </summary>
    [Collection("WebApiRoot")]
    public class MiscViewModelTests
    {
        /// <summary>
        /// Every route is built on this prefix so it matches the versioned paths the client calls.
        /// </summary>
        private static readonly string Api = $"/api/{GlobalConfiguration.ApiVersion}";
        /// <summary>
        /// xUnit creates a new instance for each test, so each test starts its own host.
        /// </summary>
        private readonly ViewModelHost _host = ViewModelHost.Start();

        // A company of its own, so cached answers of an earlier run are never read.
        public MiscViewModelTests() => PreferencesService.Instance.LastCompanyId = Guid.NewGuid();

        [Fact]
        public async Task Channels_ACompanyForcedChannelStaysOn_AndEachToggleSavesTheWholeSelection()
        {
            Guid forced = Guid.NewGuid(), sports = Guid.NewGuid();
            using var api = new FakeWebApi()
                .Route("GET", $"{Api}/Channels", new
                {
                    Success = true, TotalCount = 3,
                    Channels = new object[] { new { Type = "Colored", Id = forced, Name = "Company", IsForcedInMyNews = true }, new { Id = sports, Name = "Sports" } }
                })
                .Route("POST", $"{Api}/Channels/SetMyEltaria", true);
            // NavigateFromMyEltaria is set as the screen is opened from its parent.
            var channels = await _host.Open<EditMyEltariaViewModel, EditMyEltariaViewModel.Navigation>(new() { NavigateFromMyEltaria = true });
            var items = channels.CompanyChannelsVisibleCollection;

            // The forced channel is switched on; the one channel the list leaves out shows as "+1".
            Assert.True(items[0].IsInMyEltaria);
            // Index 2 is the show-more item standing for the third channel that did not come back.
            Assert.IsType<ShowMoreButtonChannelItemViewModel>(items[2]);

            // Toggling the forced channel leaves it on and sends no save request, so no body was
            // recorded.
            await channels.UpdateChannelCommand.ExecuteAsync(items[0]);
            Assert.True(items[0].IsInMyEltaria);
            Assert.Null(api.Body("/Channels/SetMyEltaria"));

            await channels.UpdateChannelCommand.ExecuteAsync(items[1]);
            // Toggling the sports channel sends the whole selection as a JSON array: the forced
            // id, then the sports id.
            Assert.Equal(new[] { forced, sports }, JArray.Parse(api.Body("/Channels/SetMyEltaria")).ToObject<Guid[]>());
            // Exactly two info toasts are counted over the two taps.
            Assert.Equal(2, _host.Toasts.Count(t => t.MessageType == ToastMessageType.Info));
        }

        [Fact]
        public async Task MyApps_OpensOnTheFavorites_AndAStarAddsOrRemovesTheAppThere()
        {
            Guid mail = Guid.NewGuid(), wiki = Guid.NewGuid();
            using var api = new FakeWebApi()
                .Route("GET", $"{Api}/MyApps/ListAll", new { Success = true, AppList = new object[] { new { Id = mail, IsFavorite = true }, new { Id = wiki } } })
                .Route("GET", $"{Api}/MyApps", new { Success = true })
                .Route("POST", $"{Api}/MyApps/{wiki}/Favorite", new { Success = true })
                .Route("DELETE", $"{Api}/MyApps/{mail}/Favorite", new { Success = true });
            var myApps = await _host.Open<MyAppsViewModel>();

            // The screen opens on the Favourites tab, listing mail alone.
            Assert.Equal(MyAppsCategoryType.Favorite, myApps.SelectedCategory.CategoryType);
            Assert.Equal(new[] { mail }, myApps.Apps.Select(a => a.Id));

            // The stars are tapped in the All tab's list; the Favourites tab's list follows at once.
            await myApps.UpdateByCategoryCommand.ExecuteAsync(myApps.AppsMainCategories.Single(c => c.CategoryType == MyAppsCategoryType.All));
            // Execute does not wait for the star's work, so the test waits below for both Favorite
            // requests before reading any list.
            myApps.Apps.Single(a => a.Id == wiki).ClickOnFavoriteCommand.Execute();
            myApps.Apps.Single(a => a.Id == mail).ClickOnFavoriteCommand.Execute();

            await Until(() => api.Paths.Count(p => p.EndsWith("/Favorite")) == 2);
            var favorites = myApps.AppsMainCategories.Single(c => c.CategoryType == MyAppsCategoryType.Favorite).CategoryAppList;
            // The Favourites list is polled until it holds wiki alone: mail removed, wiki added.
            await Until(() => favorites.Select(a => a.Id).SequenceEqual(new[] { wiki }));
        }

        [Fact]
        public async Task MyApps_ARefresh_ShowsTheSelectedTabsNewList()
        {
            Guid mail = Guid.NewGuid(), wiki = Guid.NewGuid();
            // Not in a using: this one is disposed right after the screen opens, so only the
            // refreshed routes are up when the refresh runs.
            var api = new FakeWebApi()
                .Route("GET", $"{Api}/MyApps/ListAll", new { Success = true, AppList = new object[] { new { Id = mail, IsFavorite = true }, new { Id = wiki } } })
                .Route("GET", $"{Api}/MyApps", new { Success = true });
            var myApps = await _host.Open<MyAppsViewModel>();
            api.Dispose();

            using var refreshed = new FakeWebApi()
                .Route("GET", $"{Api}/MyApps/ListAll", new { Success = true, AppList = new object[] { new { Id = mail, IsFavorite = true }, new { Id = wiki, IsFavorite = true } } })
                .Route("GET", $"{Api}/MyApps", new { Success = true });
            await myApps.RefreshCommand.ExecuteAsync();

            Assert.Equal(MyAppsCategoryType.Favorite, myApps.SelectedCategory.CategoryType);
            // The refreshed list has both apps as favourites, in the order ListAll gave them.
            Assert.Equal(new[] { mail, wiki }, myApps.Apps.Select(a => a.Id));
        }

        [Fact]
        public async Task MyApps_ASearchFromTheFavorites_ShowsWhatItFoundUnderAll()
        {
            Guid mail = Guid.NewGuid(), wiki = Guid.NewGuid();
            using var api = new FakeWebApi()
                .Route("GET", $"{Api}/MyApps/ListAll", new { Success = true, AppList = new object[] { new { Id = mail, IsFavorite = true }, new { Id = wiki } } })
                .Route("GET", $"{Api}/MyApps/Search", new { Success = true, AppList = new object[] { new { Id = wiki } } })
                .Route("GET", $"{Api}/MyApps", new { Success = true });
            var myApps = await _host.Open<MyAppsViewModel>();

            // The search starts while the Favourites tab is selected.
            await myApps.SearchCommand.ExecuteAsync("wiki");

            // A search moves the selection to All, which lists only what the search route
            // returned.
            Assert.Equal(MyAppsCategoryType.All, myApps.SelectedCategory.CategoryType);
            Assert.Equal(new[] { wiki }, myApps.Apps.Select(a => a.Id));
        }

        [Fact]
        public async Task ChangeCompany_OffersTheUsersOtherCompanies_AndSwitchesWithTheNewCompanysTokenAndContext()
        {
            Guid current = Guid.NewGuid(), other = Guid.NewGuid();
            using var api = new FakeWebApi().Route("GET", $"{Api}/Users/UserAuthorizedCompanies",
                    new[] { new { Id = current, Name = "Acme" }, new { Id = other, Name = "Globex" } })
                .Route("POST", $"{Api}/UserProfiles/ChangeOrg", true)
                .Route("GET", $"{Api}/Users/newToken", new { AccessToken = "globex-token", Expires = DateTime.UtcNow.AddDays(1) });
            // With the current company set and the cached company list cleared, opening the screen
            // fetches the authorized companies and leaves the current one out.
            EltariaApp.Instance.CurrentCompany = new Company { Id = current, Name = "Acme" };
            EltariaApp.Instance.UserCompanies = null;

            var changeCompany = await _host.Open<ChangeCompanyViewModel>();
            Assert.Equal(new[] { "Globex" }, changeCompany.Companies.Select(c => c.Name));

            // Both the in-memory token and the stored one are kept, since the switch replaces them
            // and the finally block puts them back.
            var (token, saved) = (EltariaApiSecurity.Instance.CurrentApiPayload.AuthToken, await SecureStorageService.Instance.GetEltariaAuthToken());
            try
            {
                // The only company offered is the other one.
                await changeCompany.ChangeCompanyCommand.ExecuteAsync(changeCompany.Companies[0]);
                // Settled is given the recorded request count to watch, so the calls that follow
                // the command are in before the checks.
                await Settled(() => api.Paths.Count);

                // The new company id is sent as a JSON string body.
                Assert.Equal($"\"{other}\"", api.Body("/UserProfiles/ChangeOrg"));
                Assert.Contains($"{Api}/Users/newToken?newCompanyId={other}", api.Paths);
                // The user context request asks for the new company.
                Assert.Equal(other, JObject.Parse(api.Body("/Users/loadusercontext"))["RequestedCompanyId"].ToObject<Guid>());
                // The token in memory is now the one the newToken route returned.
                Assert.Equal("globex-token", EltariaApiSecurity.Instance.CurrentApiPayload.AuthToken.AccessToken);
            }
            finally
            {
                // No session is left for the tests after it.
                EltariaApiSecurity.Instance.CurrentApiPayload.AuthToken = token;
                await SecureStorageService.Instance.SetEltariaAuthToken(saved);
            }
        }

        [Fact]
        public async Task UserRequests_OpenTheCompanysPagesWithTheSignedInToken()
        {
            var request = Guid.NewGuid();
            // A fixed UTC expiry gives a known text for the round-trip "o" format compared below.
            var expires = new DateTime(2027, 1, 2, 3, 4, 5, DateTimeKind.Utc);
            EltariaApp.Instance.CurrentCompany = new Company { Id = Guid.NewGuid(), Permalink = "acme" };
            // UpdateContext sets the company's signed-in token, which both screens hand to their
            // web views.
            EltariaApiSecurity.Instance.UpdateContext(EltariaApp.Instance.CurrentCompany.Id, new MobileToken { AccessToken = "token", Expires = expires });
            var lang = System.Globalization.CultureInfo.CurrentUICulture.TwoLetterISOLanguageName;

            // The list screen opens on a request id; its creation command shows the creation
            // screen, whose view model WaitShown returns.
            var requests = await _host.Open<MyUserRequestsViewModel, MyUserRequestsViewModel.Navigation>(new(request));
            await requests.GoToCreationCommand.ExecuteAsync();
            var creation = await _host.WaitShown<UserRequestCreationViewModel>();

            // Each URL is the web root, the company permalink, the page path ending in Droid, and
            // the UI language's two-letter code.
            Assert.Equal($"{GlobalConfiguration.WebRootUrl}acme/UserRequest/Droid?lang={lang}", requests.Url);
            // The list screen's web view gets the token, the expiry in round-trip format and the
            // request id, in that order.
            Assert.Equal(new[] { "token", expires.ToString("o"), request.ToString() }, requests.WebViewParams.Select(p => p.Item2));
            Assert.Equal($"{GlobalConfiguration.WebRootUrl}acme/UserRequest/Create/Droid?lang={lang}", creation.Url);
            // The creation screen gets two parameters, one fewer than the list screen.
            Assert.Equal(2, creation.WebViewParams.Count);
        }

        [Fact]
        public async Task ReportContent_PostsThePostAndReason_AndARefusalShowsAnError()
        {
            var post = Guid.NewGuid();
            // The screen opens before any route is up; the reason is set as the user would pick
            // it.
            var report = await _host.Open<ReportContentViewModel, ReportContentViewModel.Navigation>(new(AbusiveContentType.Content) { PostId = post });
            report.Reason = "Spam";

            // Each FakeWebApi lives only for its using block, so the second send meets the
            // refusing route.
            using (var api = new FakeWebApi().Route("POST", $"{Api}/Abuse/Report", new { Success = true }))
            {
                await report.ConfirmReportContentCommand.ExecuteAsync();
                // The recorded body carries the post id, the reason and the content type given at
                // navigation.
                var sent = JObject.Parse(api.Body("/Abuse/Report"));
                Assert.Equal(post, sent["TargetedPostId"].ToObject<Guid>());
                Assert.Equal("Spam", (string)sent["Reason"]);
                Assert.Equal(AbusiveContentType.Content, sent["ContentType"].ToObject<AbusiveContentType>());
                Assert.True(report.ShouldDisplayThanks);
            }

            using (new FakeWebApi().Route("POST", $"{Api}/Abuse/Report", new { Success = false }))
            {
                await report.ConfirmReportContentCommand.ExecuteAsync();
            }

            // After the refused send HasReported is false and an error toast is among the host's
            // toasts, even though the first send succeeded.
            Assert.False(report.HasReported);
            Assert.Contains(_host.Toasts, t => t.MessageType == ToastMessageType.Error);
        }

        [Fact]
        public async Task AppIntegrity_WithVerifyAppsOff_LocksASignedInUserOut_OrWarnsAsThePolicySays()
        {
            // Android's security client, as Setup registers it, on the SafetyNet stand-in: not
            // attested (a check that could not run lets the app go on), Verify Apps off.
            var ioc = MvxIoCProvider.Initialize();
            // Registered on the new container initialized above, before the security service is
            // built.
            ioc.RegisterSingleton<IMvxAndroidGlobals>(new Globals());
            ioc.RegisterSingleton<IMvxAndroidCurrentTopActivity>(new TopActivity());
            ioc.RegisterSingleton<ISecurityClient>(new SecurityClient());
            var security = new SecurityService();
            // A current company and a profile with a user make a signed-in user for the policy to
            // act on.
            EltariaApp.Instance.CurrentCompany = new Company { Id = Guid.NewGuid() };
            EltariaApp.Instance.CurrentUserProfile = new UserProfileSdo { User = new UserSdo() };
            try
            {
                // Each check sets the harmful-apps policy, forces a recheck so no earlier result
                // is reused, expects an unsafe device, shows the dialog the result calls for and
                // returns the alert screen's view model.
                async Task<AppIntegrityAlertViewModel> CheckWith(AppIntegrityPolicyMode harmfulAppsPolicy)
                {
                    security.CurrentIntegrityPolicy = new AppIntegrityPolicy { HarmfulAppsPolicy = harmfulAppsPolicy };
                    var result = await security.RequestIntegrityCheck(forceRecheck: true);
                    Assert.False(result.IsDeviceSafe);
                    await security.ManageSecurityDialog(result.IntegrityPolicyMode, result.SecurityCheckResult);
                    return await _host.WaitShown<AppIntegrityAlertViewModel>();
                }

                var locked = await CheckWith(AppIntegrityPolicyMode.Lock);
                // Lock leaves only the exit button.
                Assert.Equal((true, false, false), (locked.ShowExitButton, locked.ShowContinueButton, locked.ShowDoNotDisplayAnymore));

                var warned = await CheckWith(AppIntegrityPolicyMode.Warning);
                // Warning offers exit, continue and do-not-display-again.
                Assert.Equal((true, true, true), (warned.ShowExitButton, warned.ShowContinueButton, warned.ShowDoNotDisplayAnymore));
            }
            finally
            {
                // The profile is cleared so no later test starts with this signed-in user.
                EltariaApp.Instance.CurrentUserProfile = null;
            }
        }

        [Fact]
        public async Task AppIntegrity_ALockedOutUser_IsLockedOutAgainOnTheNextCheck()
        {
            var ioc = MvxIoCProvider.Initialize();
            ioc.RegisterSingleton<IMvxAndroidGlobals>(new Globals());
            ioc.RegisterSingleton<IMvxAndroidCurrentTopActivity>(new TopActivity());
            ioc.RegisterSingleton<ISecurityClient>(new SecurityClient());
            // The Lock policy is set when the service is built, and neither check below forces a
            // recheck.
            var security = new SecurityService { CurrentIntegrityPolicy = new AppIntegrityPolicy { HarmfulAppsPolicy = AppIntegrityPolicyMode.Lock } };
            EltariaApp.Instance.CurrentCompany = new Company { Id = Guid.NewGuid() };
            EltariaApp.Instance.CurrentUserProfile = new UserProfileSdo { User = new UserSdo() };
            try
            {
                // The first check already reports an unsafe device.
                Assert.False((await security.RequestIntegrityCheck()).IsDeviceSafe);
                // The home checks again each time it starts, in the same company.
                Assert.False((await security.RequestIntegrityCheck()).IsDeviceSafe);
            }
            finally
            {
                // The profile is cleared so no later test starts with this signed-in user.
                EltariaApp.Instance.CurrentUserProfile = null;
            }
        }

        [Fact]
        public async Task GlobalPlayer_ATrackStartedShowsTheMiniPlayerOnItsPost_UntilThePlayerIsCleared()
        {
            // Registered on the existing container, not a new one, so the host's other
            // registrations stay.
            MvxIoCProvider.Instance.RegisterSingleton<IMvxAndroidGlobals>(new Globals());
            var player = new GlobalPlayerClient();
            // XService keeps the first player it resolves; the audio service reaches this one through it.
            var cache = typeof(XService).GetField("_globalPlayerClient", BindingFlags.Instance | BindingFlags.NonPublic);
            // The field is private and outlives the test, so its value is swapped by reflection
            // here and put back in finally.
            var previous = cache.GetValue(XService.Instance);
            cache.SetValue(XService.Instance, player);
            try
            {
                var service = new BackgroundAudioService();
                // OnCreate is called by hand before the service's SessionToken is read.
                service.OnCreate();
                // The player is tied to the service through a media controller on that session.
                player.InitMediaController(new Android.Media.Session.MediaController(null, service.SessionToken));
                var updates = new List<GlobalPlayerStateUpdatedMessage>();
                // The lock guards the list, as a message may be added from another thread while
                // the test reads it; disposing the token at the end of the block ends the
                // subscription.
                using var token = EltariaMvxMessenger.Instance.Subscribe<GlobalPlayerStateUpdatedMessage>(m => { lock (updates) updates.Add(m); });
                var post = Guid.NewGuid();

                player.StartPlayer(new AudioFileViewModel { Url = "podcast.wav", PostId = post });

                // The first update after the start must ask for the mini player to be shown.
                await Until(() => updates.Count > 0);
                Assert.True(updates[0].ShouldBeDisplayed);
                // The post detail opened on that post reads it here, to pause the track rather than start it again.
                Assert.Equal(post, player.GetCurrentGlobalPlayerItem().PostId);
                player.ClearPlayer();
                // After ClearPlayer the player reports itself as no longer displayed.
                Assert.False(player.IsPlayerDisplayed);
            }
            finally
            {
                cache.SetValue(XService.Instance, previous);
            }
        }

        private sealed class Globals : IMvxAndroidGlobals
        {
            public string ExecutableNamespace => "Renlaro.Eltaria.Mobile.Droid";
            /// <summary>
            /// MvvmCross looks up the app's types in the assembly holding SecurityClient; the
            /// context is a bare Application object.
            /// </summary>
            public Assembly ExecutableAssembly => typeof(SecurityClient).Assembly;
            public Context ApplicationContext { get; } = new Application();
        }

        private sealed class TopActivity : IMvxAndroidCurrentTopActivity
        {
            /// <summary>
            /// The security dialog gets a new, bare Activity as the top activity.
            /// </summary>
            public Activity Activity { get; } = new Activity();
        }
    }
}
