/*
 * Tests that drive the settings view model, its diagnostic, the biometric lock and a company
 * change through ViewModelHost, with FakeWebApi routes answering the app's requests. For each
 * test, the constructor replaces the display client in XService's private cache by reflection and
 * sets company parameters that force wall V2 and enable the diagnostic. The biometrics test swaps
 * in the Sensor client the same way. Global state that a test changes (user profile, biometric
 * flags, auth tokens, the cached client) is put back in finally blocks, because the tests share
 * the app singletons.
 */
using System.Reflection;
using Eltaria.DataObject.User;
using Eltaria.DataObject.User.Profile;
using Eltaria.Mobile.Client;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Core.CrossPlugins;
using Eltaria.Mobile.Core.CrossPlugins.Biometrics;
using Eltaria.Mobile.Core.CrossPlugins.Display;
using Eltaria.Mobile.Core.Services.Context;
using Eltaria.Mobile.Core.Services.Preferences;
using Eltaria.Mobile.Core.Services.SecureStorage;
using Eltaria.Mobile.Core.ViewModels.Biometrics;
using Eltaria.Mobile.Core.ViewModels.Diagnostic;
using Eltaria.Mobile.Core.ViewModels.Preloading;
using Eltaria.Mobile.Core.ViewModels.Root;
using Eltaria.Mobile.Core.ViewModels.Settings;
using Eltaria.Mobile.Core.ViewModels.SubViewModels.Settings;
using Eltaria.Mobile.Common.Configuration;
using Newtonsoft.Json.Linq;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.Companies;
using Xunit;
using static Eltaria.Tests.ViewModelHost;
using Resources = Eltaria.Mobile.EmbeddedResources.Settings;

namespace Eltaria.Tests
{
    /// <summary>
    /// Settings, its diagnostic and the biometric lock through their screens (ViewModelHost), on an
    /// Android device whose OS leaves the theme to the app, against the web API on this machine.
    /// </summary>
    [Collection("WebApiRoot")]
    public class SettingsViewModelTests
    {
        /// <summary>
        /// API prefix built from GlobalConfiguration.ApiVersion; only the company-change routes use
        /// it, and the other routes are given as bare paths.
        /// </summary>
        private static readonly string Api = $"/api/{GlobalConfiguration.ApiVersion}";
        /// <summary>
        /// Field initializers run before the constructor body, so the host is started before the
        /// client swap and the company parameters below; xUnit makes a new instance for every test.
        /// </summary>
        private readonly ViewModelHost _host = ViewModelHost.Start();

        public SettingsViewModelTests()
        {
            Use("_displayClient", new Device());
            // These parameters account for the asserted labels: no wall V2 switch because the
            // company forces it, and a diagnostic button because it is enabled.
            EltariaApp.Instance.CurrentCompanyParameters = new CompanyParameters { ForceWalAndPostV2 = true, IsMobileDiagnosticEnabled = true };
        }

        [Fact]
        public async Task Settings_OffersWhatTheCompanyAllows_AndTheReadPostSwitchIsKeptOnlyOnceTheServerSavesIt()
        {
            PreferencesService.Instance.WallReadStateEnabled = false;
            var settings = await _host.Open<SettingsViewModel>();

            // No wall V2 switch, the company forces it; the diagnostic is offered.
            Assert.Equal(new[] { Resources.TxtDarkModeSwitchLabel, Resources.TxtMobileReadPostWallEnabled },
                settings.SettingsGroups[0].Items.Cast<SettingBooleanItemViewModel>().Select(i => i.Label));
            Assert.Equal(new[] { Resources.TxtClearCacheButtonLabel, Resources.TxtDiagnosticButtonLabel },
                settings.SettingsGroups[1].Items.OfType<SettingCommandItemViewModel>().Select(i => i.Label));

            var readPost = settings.SettingsGroups[0].Items[1];
            // The route exists only until the using block ends; Body returns what the app posted
            // to it.
            using (var api = new FakeWebApi().Route("POST", "/UserProfiles/SaveMarkReadPost", new { Success = true }))
            {
                await readPost.ToggleCommand.ExecuteAsync();
                Assert.True((bool)JObject.Parse(api.Body("SaveMarkReadPost"))["MarkReadPost"]);
            }

            // After the server's Success = true, the preference now holds the new value of true.
            Assert.True(PreferencesService.Instance.WallReadStateEnabled);
            // Toggling again while the server answers Success = false must not keep the change:
            // the preference stays true, as asserted after the block.
            using (new FakeWebApi().Route("POST", "/UserProfiles/SaveMarkReadPost", new { Success = false }))
            {
                await readPost.ToggleCommand.ExecuteAsync();
            }

            Assert.True(PreferencesService.Instance.WallReadStateEnabled);
        }

        [Fact]
        public async Task Diagnostic_FromSettings_TimesEachApiCallTwiceAndEachUrl_ThenSendsTheReport()
        {
            var user = new UserSdo { Id = Guid.NewGuid() };
            EltariaApp.Instance.CurrentUserProfile = new UserProfileSdo { User = user };
            // The trailing slash is trimmed so "/ping" is joined once; a root ending in "/" still
            // gives ".../ping", the path the third route answers.
            var ping = $"{GlobalConfiguration.WebApiRootUrl.TrimEnd('/')}/ping";
            // One URL to test, UrlTry 1 and BlobTry 0; the report is posted to the second route.
            using var api = new FakeWebApi()
                .Route("GET", "/mobiles/DiagnosticSettings", new { UrlsToTest = new[] { ping }, UrlTry = 1, BlobTry = 0 })
                .Route("POST", "/mobiles/Diagnostic", new { Success = true })
                .Route("GET", "/ping", "pong");
            try
            {
                var settings = await _host.Open<SettingsViewModel>();
                // The last item of group 1 is the diagnostic button, following the order asserted
                // in the first test.
                await settings.SettingsGroups[1].Items.Last().ToggleCommand.ExecuteAsync();
                var diagnostic = await _host.WaitShown<DiagnosticViewModel>();
                // ViewAppeared and ViewDisappearing bracket the run the way a shown screen would.
                diagnostic.ViewAppeared();
                await diagnostic.StartConnectivityDiagCommand.ExecuteAsync();
                diagnostic.ViewDisappearing();

                var log = diagnostic.LogInfos.Split('\n');
                Assert.Equal(("Diagnostic started...", "Diagnostic Finished."), (log[0], log[^1]));
                // Nine STEP lines in the log match the nine ConnectivityInfos entries in the
                // posted report.
                Assert.Equal(9, log.Count(l => l.StartsWith("STEP")));
                Assert.False(diagnostic.IsDoingDiagnostic);

                var report = JObject.Parse(api.Body("/mobiles/Diagnostic"))["Diagnostic"];
                Assert.Equal(user.Id, report["UserId"].ToObject<Guid>());
                var steps = report["ConnectivityInfos"];
                Assert.Equal(9, steps.Count());
                // The first step is the user-context call, and the last step holds the ping reply,
                // recorded as the JSON string "\"pong\"".
                Assert.Equal(("LoadUserContext - Client", "\"pong\""), ((string)steps[0]["MethodName"], (string)steps[8]["Content"]));
            }
            finally
            {
                // The profile is cleared so later tests in the collection do not run as this user.
                EltariaApp.Instance.CurrentUserProfile = null;
            }
        }

        [Fact]
        public async Task Biometrics_TheSwitchTurnsOnOnlyOnceAFingerprintIsValidated_AndTheLockFromPreloadingUnlocksToTheRoot()
        {
            var sensor = new Sensor();
            // Use returns the client that was cached before, which the finally block puts back.
            var previous = Use("_biometricsClient", sensor);
            PreferencesService.Instance.EnableBiometrics = false;
            PreferencesService.Instance.LoggedInByForm = false;
            try
            {
                var settings = await _host.Open<SettingsViewModel>();
                var fingerprint = settings.SettingsGroups[0].Items.OfType<SettingFingerprintItemViewModel>().Single();

                // A failed validation must leave the switch disallowed and the preference off;
                // Until waits for the flag because the toggle's effect is checked by polling.
                sensor.Validation = FingerprintAuthenticationResult.Failed(FingerprintAuthenticationResult.ErrorCode.None);
                await fingerprint.ToggleCommand.ExecuteAsync();
                await Until(() => !fingerprint.IsAllowed);
                Assert.False(PreferencesService.Instance.EnableBiometrics);

                // A successful validation enables biometrics and saves the generated token;
                // Assert.Same holds because Sensor returns one Token instance every time.
                sensor.Validation = FingerprintAuthenticationResult.Succeeded(null);
                await fingerprint.ToggleCommand.ExecuteAsync();
                await Until(() => EltariaApp.Instance.IsBiometricsEnabled);
                Assert.True(PreferencesService.Instance.EnableBiometrics);
                Assert.Same(sensor.Token, sensor.Saved);

                // The lock is opened as if from preloading; unlocking with the token saved above
                // must lead to the root view model.
                var locked = await _host.Open<BiometricLockViewModel, BiometricLockViewModel.Navigation>(new(typeof(PreLoadingViewModel)));
                await locked.BiometricLoginCommand.ExecuteAsync(null);
                await _host.WaitShown<RootViewModel>();
            }
            finally
            {
                // The cached client and both biometric flags are reset even when an assertion
                // fails, since the other tests share them.
                Use("_biometricsClient", previous);
                PreferencesService.Instance.EnableBiometrics = false;
                EltariaApp.Instance.IsBiometricsEnabled = false;
            }
        }

        [Fact]
        public async Task ChangeCompany_WhenTheNewCompanysContextDoesNotLoad_ReportsAFailure()
        {
            var other = new Company { Id = Guid.NewGuid(), Name = "Globex" };
            using var api = new FakeWebApi()
                .Route("POST", $"{Api}/UserProfiles/ChangeOrg", true)
                .Route("GET", $"{Api}/Users/newToken", new { AccessToken = "globex-token", Expires = DateTime.UtcNow.AddDays(1) });
            // The in-memory and stored auth tokens are captured first, because the newToken route
            // can replace them during ChangeCompany.
            var (token, saved) = (EltariaApiSecurity.Instance.CurrentApiPayload.AuthToken, await SecureStorageService.Instance.GetEltariaAuthToken());
            try
            {
                // The context request is answered 404.
                Assert.False(await UserContextService.Instance.ChangeCompany(other));
                Assert.Contains(api.Paths, p => p.Contains("/Users/loadusercontext"));
                // Settled is given the recorded request count so the test does not end while
                // requests from ChangeCompany are still arriving.
                await Settled(() => api.Paths.Count);
            }
            finally
            {
                EltariaApiSecurity.Instance.CurrentApiPayload.AuthToken = token;
                await SecureStorageService.Instance.SetEltariaAuthToken(saved);
            }
        }

        /// <summary>Puts the device client in XService's cache (it keeps the first it resolves) and gives back the one there.</summary>
        private static object Use(string field, object client)
        {
            // A private instance field found by name; an unknown name gives null here and the
            // GetValue call then throws.
            var cache = typeof(XService).GetField(field, BindingFlags.Instance | BindingFlags.NonPublic);
            var previous = cache.GetValue(XService.Instance);
            cache.SetValue(XService.Instance, client);
            return previous;
        }

        private sealed class Device : IDisplayClient
        {
            /// <summary>
            /// Device reports OsTheme.Other, a default density and a light theme.
            /// </summary>
            public OsTheme GetOsTheme() => OsTheme.Other;

            public ScreenDensity GetScreenDensity() => default;

            public bool IsOsThemeIsDark => false;
        }

        /// <summary>A fingerprint sensor whose validation answers as set, and which always recognises the user.</summary>
        private sealed class Sensor : IBiometricsClient
        {
            /// <summary>
            /// Set by the test before each toggle; it is the only value ShowValidateFingerprintView
            /// returns.
            /// </summary>
            public FingerprintAuthenticationResult Validation { get; set; }

            public StoredBiometricsInfos Token { get; } = new() { BiometricId = Guid.NewGuid() };

            public StoredBiometricsInfos Saved { get; private set; }

            /// <summary>
            /// Records the infos and returns an already completed task, so Saved is set as soon as
            /// the call returns.
            /// </summary>
            public Task SaveBiometricId(StoredBiometricsInfos infos) => Task.FromResult(Saved = infos);

            public Task<StoredBiometricsInfos> GetSavedBiometricId(bool authenticatedByFingerprint = true) => Task.FromResult(Saved);

            public void ClearBiometrics() => Saved = null;

            public bool CanAuthenticateWithFingerprint() => true;

            public Task<bool> ShowAskPermissionView(object context, Type viewModelFromType) => Task.FromResult(true);

            /// <summary>
            /// Authentication succeeds with whatever was last saved, so after the switch test it
            /// carries Token.
            /// </summary>
            public Task<FingerprintAuthenticationResult> ShowAuthenticateFingerprintView(object context, Type viewModelFromType) => Task.FromResult(FingerprintAuthenticationResult.Succeeded(Saved));

            public Task<FingerprintAuthenticationResult> ShowValidateFingerprintView(object context, Type viewModelFromType) => Task.FromResult(Validation);

            public Task<StoredBiometricsInfos> GenerateBiometricToken() => Task.FromResult(Token);

            public Task<bool> ShowFingerprintModifiedLogoutView(object context, Type viewModelFromType) => Task.FromResult(true);
        }
    }
}
