/*
 * Runs the sign-in, access-request, forgotten-password, registration-group and integrity-check
 * view models with MvvmCross IoC wired by ViewModelHost, which registers itself as presenter,
 * toaster and device clients so a test can await the screens shown and read the toasts raised.
 * FakeWebApi listens on the host and port of the web API root, answers each request with canned
 * JSON and records each request's path and body for the assertions. Each test calls Start, which
 * resets the shared host, then adds its routes, opens a screen through navigation and drives its
 * commands. The server has to exist before the app sends a request, and disposing it closes the
 * listener only after the answers already begun have ended. The WebApiRoot collection makes xUnit
 * run these tests one after another rather than in parallel over the same port.
 */
using System.Net;
using System.Text;
using Eltaria.DataObject.ApiClients;
using Eltaria.DataObject.AuthAndRegister;
using Eltaria.DataObject.Mobile;
using Eltaria.DataObject.User.AuthAndRegister;
using Eltaria.DataObject.UserGroup;
using Eltaria.Mobile.Client;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Common.Configuration;
using Eltaria.Mobile.Common.Configuration.Versions;
using Eltaria.Mobile.Common.Models.ToastMessaging;
using Eltaria.Mobile.Core.CrossPlugins.Audio;
using Eltaria.Mobile.Core.CrossPlugins.Biometrics;
using Eltaria.Mobile.Core.CrossPlugins.SecureStorage;
using Eltaria.Mobile.Core.ViewModels.Biometrics;
using Eltaria.Mobile.Core.CrossPlugins.Security;
using Eltaria.Mobile.Core.CrossPlugins.Toast;
using Eltaria.Mobile.Core.Services.Security;
using Eltaria.Mobile.Core.MvvmCrossElements.Navigation;
using Eltaria.Mobile.Core.Services.Cache;
using Eltaria.Mobile.Core.Services.Notifications;
using Eltaria.Mobile.Core.ViewModels.Access;
using Eltaria.Mobile.Core.ViewModels.Access.Password;
using Eltaria.Mobile.Core.ViewModels.Audio;
using MvvmCross.Commands;
using MvvmCross.IoC;
using MvvmCross.Navigation;
using MvvmCross.Presenters;
using MvvmCross.ViewModels;
using Newtonsoft.Json;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.Authentication;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.Registration;
using Xunit;

namespace Eltaria.Tests
{
    /// <summary>
    /// Sign-in and registration view models, joined as the app joins them: IoC-registered
    /// navigation, a presenter, the toaster, and the web API client against a listener on this
    /// machine at ELTARIA_SERVER_URL's root.
    /// </summary>
    [Collection("WebApiRoot")]
    public class AccessViewModelTests
    {
        [Fact]
        public async Task SignIn_RequestAccessOpensTheLoginForm_WhoseCommandPostsTheCredentials()
        {
            // Routes match by case-insensitive substring, so this part answers the request
            // whatever prefix the API version adds. The answer describes a valid user whose
            // providers include the form provider; the test expects that answer to open the login
            // form.
            using var api = new FakeWebApi()
                .Route("POST", "Authentication/RequestAccess", new EltariaAccessProcessResponse
                {
                    UserEmail = "ann@corp.com",
                    UserStatus = AccessUserStatusSdo.Valid,
                    Workflow = AccessWorkflowSdo.Authentification,
                    Providers = { [AccessProviderTypeSdo.EltariaByForm] = new AuthorizationRequestUrlResponse() },
                });
            // Start clears the screens and toasts recorded by earlier tests, so WaitShown and
            // Toasts see only what this test causes.
            var app = ViewModelHost.Start();

            var home = await app.Open<AccessHomeViewModel, AccessHomeViewModel.Navigation>(new AccessHomeViewModel.Navigation(null));
            // The surrounding spaces are deliberate: the assertions below expect the trimmed
            // address, both on the login screen and in the request body.
            home.UserName = " ann@corp.com ";
            // Casting to IMvxAsyncCommand lets the test await the whole request, where Execute
            // would return before the answer arrives.
            await ((IMvxAsyncCommand)home.RequestAccessCommand).ExecuteAsync();

            // Returns the last AccessLoginViewModel recorded by the presenter once its
            // initialization is done, or throws after about 5 seconds.
            var login = await app.WaitShown<AccessLoginViewModel>();
            Assert.Equal("ann@corp.com", login.Login);
            // Body returns the last matching request's JSON, so this only checks that the quoted,
            // trimmed address appears somewhere in it.
            Assert.Contains("\"ann@corp.com\"", api.Body("Authentication/RequestAccess"));

            login.Password = "s3cret";
            // No route matches the sign-in path, so the server answers 404; the body is still
            // recorded, which is all this part of the test reads.
            await ((IMvxAsyncCommand<string>)login.FormLoginCommand).ExecuteAsync(null);
            var signIn = JsonConvert.DeserializeObject<SigninRequest>(api.Body("Authentication/sign-in"));
            Assert.Equal(("ann@corp.com", "s3cret"), (signIn.Email, signIn.Password));
        }

        [Fact]
        public async Task RequestAccess_AnEmptyIdentifierIsRefused_OneWithoutAtIsACompanyCode_AndOneWithAtMustBeAnEmail()
        {
            // Only the mobile configuration has a route; every other call gets a 404 but is still
            // listed in Paths.
            using var api = new FakeWebApi().Route("GET", "mobiles/config", new { Success = true, Config = new { AllowRegistrationNumber = false } });
            var app = ViewModelHost.Start();
            var home = await app.Open<AccessHomeViewModel, AccessHomeViewModel.Navigation>(new AccessHomeViewModel.Navigation(null));

            // A blank name must give exactly one Warning toast (Single fails on none or several)
            // and reach neither the access request nor the company lookup.
            home.UserName = " ";
            await ((IMvxAsyncCommand)home.RequestAccessCommand).ExecuteAsync();
            Assert.Equal(ToastMessageType.Warning, app.Toasts.Single().MessageType);
            Assert.DoesNotContain(api.Paths, p => p.Contains("Authentication") || p.Contains("GetOpenEltariaInfos"));

            // A name with no '@' is expected to be treated as a company code and to call the path
            // holding GetOpenEltariaInfos.
            home.UserName = "AB12";
            await ((IMvxAsyncCommand)home.RequestAccessCommand).ExecuteAsync();
            Assert.Contains(api.Paths, p => p.Contains("GetOpenEltariaInfos"));

            // This value holds an '@' but has no domain after it, so the test expects it to be
            // rejected as an email: no access request body, and an Error toast as the latest one.
            home.UserName = "ann@corp";
            await ((IMvxAsyncCommand)home.RequestAccessCommand).ExecuteAsync();
            Assert.Null(api.Body("Authentication/RequestAccess"));
            Assert.Equal(ToastMessageType.Error, app.Toasts.Last().MessageType);
        }

        [Fact]
        public async Task ForgottenPassword_DifferentPasswordsAreRefusedBeforeAnyCall_MatchingOnesAreSentWithTheKey()
        {
            // The answer's Succeeded flag is set so the screen sees the update as accepted.
            using var api = new FakeWebApi().Route("POST", "Users/UpdateForgottenPassword", new { Succeeded = true });
            var app = ViewModelHost.Start();
            // The key given at navigation, "k-1", is what must later appear in the update
            // request's body.
            var screen = await app.Open<ForgottenPasswordUpdateViewModel, ForgottenPasswordUpdateViewModel.Navigation>(new ForgottenPasswordUpdateViewModel.Navigation("k-1"));

            screen.Password = "abc";
            screen.PasswordConfirm = "abd";
            // The passwords differ, so no update request may be sent; Body returns null when no
            // request path matched.
            await screen.UpdatePasswordCommand.ExecuteAsync();
            Assert.Null(api.Body("Users/UpdateForgottenPassword"));

            // Only the confirmation changes; both fields now read "abc", so the update goes
            // through and the screen is expected to go back to the access home screen.
            screen.PasswordConfirm = "abc";
            await screen.UpdatePasswordCommand.ExecuteAsync();
            Assert.Contains("\"k-1\"", api.Body("Users/UpdateForgottenPassword"));
            await app.WaitShown<AccessHomeViewModel>();
        }

        [Fact]
        public void RegistrationGroups_AGroupIsChosenOnce_AndTheAddButtonHidesAtTheTopGroupsLimit()
        {
            // Built directly, without IoC, with a limit of 2 and an empty group list; the test
            // expects the add button to hide once 2 groups are chosen.
            var info = new CompanyUserRegistrationInfoViewModel(new CompanyUserRegistrationInfoSdo { MaxValueCount = 2, Groups = new List<HierarchicalGroupExtendedSdo>() }, null);
            var first = new HierarchicalGroupExtendedSdo { Id = Guid.NewGuid(), Name = "Sales" };

            info.DoChooseGroup(first);
            // Choosing the same group twice must leave one entry, and with 1 of 2 chosen the add
            // button stays visible.
            info.DoChooseGroup(first);
            Assert.Single(info.SelectedGroups);
            Assert.True(info.IsAddButtonVisible);

            // A second, different group brings the count to the limit of 2, which hides the add
            // button.
            info.DoChooseGroup(new HierarchicalGroupExtendedSdo { Id = Guid.NewGuid(), Name = "Paris" });
            Assert.False(info.IsAddButtonVisible);

            // Removing the first group leaves only "Paris" and drops the count back under the
            // limit, so the button shows again.
            info.RemoveGroupCommand.Execute(first);
            Assert.Equal("Paris", Assert.Single(info.SelectedGroups).Name);
            Assert.True(info.IsAddButtonVisible);
        }

        [Fact]
        public async Task IntegrityCheck_ARootedDeviceWhosePolicyIgnoresRoot_StillHasItsHarmfulAppsChecked()
        {
            // Start runs first because it registers the host as the ISecurityClient; the next line
            // registers a different client after it, and that later one is what the service is
            // expected to resolve.
            ViewModelHost.Start();
            MvxIoCProvider.Instance.RegisterSingleton<ISecurityClient>(new RootedDeviceWithAHarmfulApp());
            // Root findings are set to Silent and harmful-app findings to Lock, so only the
            // harmful-app check can lead to Lock.
            var security = new SecurityService { CurrentIntegrityPolicy = new AppIntegrityPolicy { RootPolicy = AppIntegrityPolicyMode.Silent, HarmfulAppsPolicy = AppIntegrityPolicyMode.Lock } };

            var result = await security.CanContinueOnCheckIntegrityAsync(true);

            // The device is rooted, yet the result must be unsafe with Lock: the harmful-app check
            // decides, even though the root policy would let the device through.
            Assert.Equal((false, AppIntegrityPolicyMode.Lock), (result.IsDeviceSafe, result.IntegrityPolicyMode));
        }

        /// <summary>
        /// The integrity check reports a valid but rooted device, and the harmful-app check reports
        /// an error code with IsClear left at its default.
        /// </summary>
        private sealed class RootedDeviceWithAHarmfulApp : ISecurityClient
        {
            public Task<SecurityCheckAppIntegrity> CheckIntegrityAsync() => Task.FromResult(new SecurityCheckAppIntegrity { IsValid = true, IsRooted = true });

            public Task<SecurityCheckHarmfulAppsValidation> CheckHarmfulAppsAsync() => Task.FromResult(new SecurityCheckHarmfulAppsValidation { ErrorCode = SecurityErrorCode.AndroidHarmfulApp });
        }
    }

    /// <summary>
    /// The web API on this machine, at GlobalConfiguration's root: answers a request with the JSON of
    /// the first route whose method matches and whose path holds the route's part, else 404, and
    /// keeps each request's body by path. Disposed, it first ends the answers it has begun.
    /// </summary>
    internal sealed class FakeWebApi : IDisposable
    {
        /// <summary>
        /// Accepts every path under the root's host and port; the constructor sets its prefix and
        /// starts it.
        /// </summary>
        private readonly HttpListener _listener = new();
        /// <summary>
        /// Tried in the order added, and the first match wins. Each answer is serialized when Route
        /// is called.
        /// </summary>
        private readonly List<(string Method, string Path, string Json, int Status)> _routes = new();
        /// <summary>
        /// Written by the serve loop on a pool thread and read by the test, so every access takes
        /// its lock.
        /// </summary>
        private readonly List<(string Path, string Body)> _requests = new();
        /// <summary>
        /// The number of answers begun and not yet closed; Dispose waits for it to return to 0.
        /// </summary>
        private int _answering;

        public FakeWebApi()
        {
            var root = new Uri(GlobalConfiguration.WebApiRootUrl);
            _listener.Prefixes.Add($"http://{root.Host}:{root.Port}/");
            _listener.Start();
            // The loop runs on the thread pool until the listener closes; the constructor returns
            // at once.
            _ = Task.Run(ServeAsync);
        }

        /// <summary>
        /// Routes are read by the serve loop without a lock, so they are all added before the app
        /// sends requests. The method returns the server so that calls can be chained.
        /// </summary>
        public FakeWebApi Route(string method, string path, object answer, int status = 200)
        {
            _routes.Add((method, path, JsonConvert.SerializeObject(answer), status));
            return this;
        }

        /// <summary>The body of the last request whose path holds the part, or null when none came.</summary>
        public string Body(string path)
        {
            lock (_requests)
                return _requests.LastOrDefault(r => r.Path.Contains(path, StringComparison.OrdinalIgnoreCase)).Body;
        }

        /// <summary>The path and query of each request, in order.</summary>
        public List<string> Paths
        {
            // Returns a copy taken under the lock, so later requests do not change a list the test
            // is still reading.
            get { lock (_requests) return _requests.Select(r => r.Path).ToList(); }
        }

        private async Task ServeAsync()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext context;
                // Closing the listener makes the pending GetContextAsync throw, which ends the
                // loop.
                try { context = await _listener.GetContextAsync(); }
                catch (Exception) { return; }
                // Counted before the body is read, so Dispose also waits for a request that has
                // only just arrived.
                Interlocked.Increment(ref _answering);
                // The path keeps its unescaped query, which lets route parts such as
                // "GlobalNotifications?page=2" match.
                var path = Uri.UnescapeDataString(context.Request.Url.PathAndQuery);
                using (var reader = new StreamReader(context.Request.InputStream))
                {
                    // The body is read in full and recorded before the reply; for a GET it is
                    // usually empty.
                    var body = await reader.ReadToEndAsync();
                    lock (_requests) _requests.Add((path, body));
                }

                // The method must match exactly, in case too, while the path only has to contain
                // the route's part, ignoring case.
                var route = _routes.FirstOrDefault(r => r.Method == context.Request.HttpMethod && path.Contains(r.Path, StringComparison.OrdinalIgnoreCase));
                // Json is null only in the default tuple, because a serialized answer is never
                // null (even null serializes to the text "null"), so this means that no route
                // matched.
                context.Response.StatusCode = route.Json == null ? 404 : route.Status;
                context.Response.ContentType = "application/json";
                var bytes = Encoding.UTF8.GetBytes(route.Json ?? "");
                // The length is set before the write so the client knows where the body ends;
                // Close then sends it.
                context.Response.ContentLength64 = bytes.Length;
                await context.Response.OutputStream.WriteAsync(bytes);
                context.Response.Close();
                Interlocked.Decrement(ref _answering);
            }
        }

        public void Dispose()
        {
            // Waits at most 5 seconds; on timeout the listener is closed anyway and any unfinished
            // answers are cut off.
            SpinWait.SpinUntil(() => Volatile.Read(ref _answering) == 0, TimeSpan.FromSeconds(5));
            _listener.Close();
        }
    }

    /// <summary>
    /// What the app's setup registers for the view models: the navigation service, a presenter
    /// recording what is shown, the toaster recording the toasts, the device (safe, with no
    /// legacy secure values, no fingerprint sensor and nothing playing); a client ready to call the
    /// web API, and no cached answers from an earlier test.
    /// </summary>
    internal sealed class ViewModelHost : IMvxViewPresenter, IToasterClient, ISecurityClient, ILegacySecureStorage, IBiometricsClient, IGlobalPlayerClient
    {
        /// <summary>
        /// One instance shared by every test and every registration; Start resets its lists instead
        /// of creating a new one.
        /// </summary>
        private static readonly ViewModelHost Current = new();
        /// <summary>
        /// Filled by Show, which navigation may call from another thread, and read by WaitShown;
        /// both take the lock.
        /// </summary>
        private readonly List<IMvxViewModel> _shown = new();

        /// <summary>
        /// DisplayToast adds under a lock on the list, and Start clears it for each test.
        /// </summary>
        public List<MvxMsgToast> Toasts { get; } = new();

        public static ViewModelHost Start()
        {
            // Every registration below is made again on each Start, replacing those of the test
            // before.
            var ioc = MvxIoCProvider.Initialize();
            var navigation = new CustomNavigationService();
            ioc.RegisterSingleton<IMvxViewModelLoader>(new MvxViewModelLoader());
            ioc.RegisterSingleton<ICustomNavigationService>(navigation);
            // The same navigation object is registered under both interfaces, so either one
            // resolves to the same instance.
            ioc.RegisterSingleton<IMvxNavigationService>(navigation);
            // The host is registered as each of the device clients it implements, so view models
            // resolving them reach the fakes below.
            ioc.RegisterSingleton<IMvxViewPresenter>(Current);
            ioc.RegisterSingleton<IToasterClient>(Current);
            ioc.RegisterSingleton<ISecurityClient>(Current);
            ioc.RegisterSingleton<ILegacySecureStorage>(Current);
            ioc.RegisterSingleton<IBiometricsClient>(Current);
            ioc.RegisterSingleton<IGlobalPlayerClient>(Current);
            ioc.RegisterSingleton(new DeviceDetails(DeviceName.Droid, false, true, null));
            // The app's current device is read back from IoC, so it is the very DeviceDetails just
            // registered.
            EltariaApp.Instance.CurrentDevice = ioc.Resolve<DeviceDetails>();
            EltariaClient.Instance.SetClientState(true);
            EltariaApiSecurity.Instance.Initialize(Guid.Empty, DeviceName.Droid);
            // Blocks until the caches are cleared, so no cached answer from an earlier test
            // reaches the next screen.
            CacheService.Instance.ClearAllCachesAsync().Wait();
            lock (Current._shown) Current._shown.Clear();
            Current.Toasts.Clear();
            return Current;
        }

        /// <summary>Waits up to 5 seconds for the condition, then asserts it.</summary>
        public static async Task Until(Func<bool> condition)
        {
            // Makes up to 200 checks 25 ms apart, about 5 seconds.
            for (var i = 0; i < 200 && !condition(); i++)
            {
                await Task.Delay(25);
            }

            // Checks the condition once more after the wait, so a timeout fails the test with an
            // assertion error.
            Assert.True(condition());
        }

        /// <summary>
        /// Waits, up to 5 seconds, until the count of requests has stayed the same for 300 ms: what
        /// the app still sends after a test, its other screens' reloads among them, has come and been
        /// answered before the server goes.
        /// </summary>
        public static async Task Settled(Func<int> requests)
        {
            // quiet counts consecutive polls with an unchanged count, and 12 quiet polls make 300
            // ms. last starts at -1, so the first poll never counts. With counts 4, 4, 4 and so
            // on, the first poll sets last to 4, and 12 more polls that still read 4 end the wait.
            // Otherwise the wait stops after 200 polls.
            for (int i = 0, quiet = 0, last = -1; i < 200 && quiet < 12; i++)
            {
                await Task.Delay(25);
                var count = requests();
                quiet = count == last ? quiet + 1 : 0;
                last = count;
            }
        }

        /// <summary>Opens the screen through the navigation service and waits for its initialization.</summary>
        public async Task<TViewModel> Open<TViewModel>() where TViewModel : IMvxViewModel
        {
            // Navigate returns once the presenter's Show has recorded the instance; WaitShown then
            // waits for the screen's initialization.
            await MvxIoCProvider.Instance.Resolve<IMvxNavigationService>().Navigate<TViewModel>();
            return await WaitShown<TViewModel>();
        }


        public async Task<TViewModel> Open<TViewModel, TParameter>(TParameter parameter) where TViewModel : IMvxViewModel<TParameter>
        {
            await MvxIoCProvider.Instance.Resolve<IMvxNavigationService>().Navigate<TViewModel, TParameter>(parameter);
            return await WaitShown<TViewModel>();
        }

        /// <summary>The last screen of that type shown, once its initialization is done.</summary>
        public async Task<TViewModel> WaitShown<TViewModel>()
        {
            for (var i = 0; i < 200; i++)
            {
                TViewModel viewModel;
                // The newest screen of the type wins, so after several navigations to one type the
                // latest is returned.
                lock (_shown) viewModel = _shown.OfType<TViewModel>().LastOrDefault();
                if (viewModel != null)
                {
                    // Awaited outside the lock; a null InitializeTask counts as done.
                    await (((IMvxViewModel)viewModel).InitializeTask ?? Task.CompletedTask);
                    return viewModel;
                }

                await Task.Delay(25);
            }

            throw new TimeoutException($"{typeof(TViewModel).Name} was not shown");
        }

        public Task<bool> Show(MvxViewModelRequest request)
        {
            // Only instance requests can be recorded; any other request type makes this cast
            // throw.
            lock (_shown) _shown.Add(((MvxViewModelInstanceRequest)request).ViewModelInstance);
            return Task.FromResult(true);
        }

        /// <summary>
        /// Hints and closes are accepted and ignored, so a closed screen stays in the list and
        /// WaitShown can still return it.
        /// </summary>
        public Task<bool> ChangePresentation(MvxPresentationHint hint) => Task.FromResult(true);

        public Task<bool> Close(IMvxViewModel viewModel) => Task.FromResult(true);

        public void AddPresentationHintHandler<THint>(Func<THint, Task<bool>> action) where THint : MvxPresentationHint { }

        /// <summary>
        /// Only toast messages are recorded; the exception and string overloads below keep nothing.
        /// </summary>
        public void DisplayToast(MvxMsgToast message)
        {
            lock (Toasts) Toasts.Add(message);
        }

        public void DisplayToast(Exception ex) { }

        public void DisplayToast(string message) { }

        /// <summary>
        /// Always a valid, unrooted device with no harmful apps, unless a test registers another
        /// client.
        /// </summary>
        public Task<SecurityCheckAppIntegrity> CheckIntegrityAsync() => Task.FromResult(new SecurityCheckAppIntegrity { IsValid = true });

        public Task<SecurityCheckHarmfulAppsValidation> CheckHarmfulAppsAsync() => Task.FromResult(new SecurityCheckHarmfulAppsValidation { IsClear = true });

        /// <summary>
        /// The legacy store never holds a value: every key reads as null.
        /// </summary>
        public Task<string> GetAsync(string key) => Task.FromResult<string>(null);

        public void Remove(string key) { }

        public void RemoveAll() { }

        public Task SaveBiometricId(StoredBiometricsInfos infos) => Task.CompletedTask;

        public Task<StoredBiometricsInfos> GetSavedBiometricId(bool authenticatedByFingerprint = true) => Task.FromResult<StoredBiometricsInfos>(null);

        public void ClearBiometrics() { }

        /// <summary>
        /// No fingerprint sensor: permission and authentication prompts answer false or null.
        /// </summary>
        public bool CanAuthenticateWithFingerprint() => false;

        public Task<bool> ShowAskPermissionView(object context, Type viewModelFromType) => Task.FromResult(false);

        public Task<FingerprintAuthenticationResult> ShowAuthenticateFingerprintView(object context, Type viewModelFromType) => Task.FromResult<FingerprintAuthenticationResult>(null);

        public Task<FingerprintAuthenticationResult> ShowValidateFingerprintView(object context, Type viewModelFromType) => Task.FromResult<FingerprintAuthenticationResult>(null);

        public Task<StoredBiometricsInfos> GenerateBiometricToken() => Task.FromResult<StoredBiometricsInfos>(null);

        public Task<bool> ShowFingerprintModifiedLogoutView(object context, Type viewModelFromType) => Task.FromResult(false);

        /// <summary>
        /// The global player does nothing and keeps no event handlers.
        /// </summary>
        public bool IsPlayerDisplayed { get; set; }

        public Type ViewModelSourceType { get; set; }

        public AudioSessionState State { get; set; }

        public event EventHandler<double> ProgressUpdated { add { } remove { } }

        public event EventHandler<GlobalPlayerItem> CurrentPlayingItemUpdated { add { } remove { } }

        public void StartPlayer(AudioFileViewModel viewModel, bool shouldStartImmediatly = true) { }

        public void PausePlayer() { }

        public void ResumePlayer() { }

        public GlobalPlayerItem GetCurrentGlobalPlayerItem() => null;

        public GlobalPlayerItem GetCurrentGlobalPlayerLightItem() => null;

        public void SetProgress(double progress) { }

        public void ClearPlayer() { }

        public void ForwardPlayer(int forwardTime) { }

        public void BackwardPlayer(int backwardTime) { }
    }
}
