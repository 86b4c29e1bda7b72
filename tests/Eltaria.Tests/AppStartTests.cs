/*
 * Runs the Android app's start in process: the application and its launcher splash screen go
 * through their lifecycle, and the test checks that the first intent started opens sign-in. Other
 * tests read the splash initialization chosen for a shared image, or call the app's private
 * start-up loads by reflection with broken preferences or secure storage, each given 5 seconds to
 * finish. Every test that touches stored data points the data-folder variable at a new temporary
 * folder and restores the old value in a finally block. Values held on shared singletons, such as
 * the auth token, are saved and put back the same way.
 */
using System.Reflection;
using Android.Content;
using Android.Runtime;
using Eltaria.DataObject.Mobile;
using Eltaria.Mobile.Client;
using Eltaria.Mobile.Common.Models.Authentication;
using Eltaria.Mobile.Core.Services.SecureStorage;
using Eltaria.Mobile.Core.ViewModels.Access;
using MvvmCross.Platforms.Android.Views;
using Renlaro.Eltaria.Mobile.Droid;
using Renlaro.Eltaria.Mobile.Droid.SplashScreenInitModels;
using Renlaro.Eltaria.Mobile.Droid.Views.Activities;
using Renlaro.Eltaria.Mobile.Droid.Views.Activities.IntentHandlersActivities;
using Xunit;

namespace Eltaria.Tests
{
    /// <summary>
    /// The app's start as Android runs it: the application is created, then its launcher activity,
    /// which runs the app's setup and start; with no saved session the first screen is sign-in.
    /// </summary>
    [Collection("WebApiRoot")]
    public class AppStartTests
    {
        [Fact]
        public void StartWithoutSavedTokenOpensSignIn()
        {
            var dataFolder = Environment.GetEnvironmentVariable(Stubs.StubData.Variable);
            // A new, empty data folder, so there is no saved session.
            Environment.SetEnvironmentVariable(Stubs.StubData.Variable, Directory.CreateTempSubdirectory("eltaria-start").FullName);
            try
            {
                int before;
                lock (ContextWrapper.StartedIntents)
                    before = ContextWrapper.StartedIntents.Count;

                var application = new MainApplication(IntPtr.Zero, JniHandleOwnership.DoNotTransfer);
                application.OnCreate();
                var splash = new SplashScreen { Intent = new Intent(application, typeof(SplashScreen)).SetAction(Intent.ActionMain) };
                // The splash screen is taken through Create, Start and Resume, in that order.
                foreach (var step in new[] { "Create", "Start", "Resume" })
                    splash.PerformLifecycle(step);

                Intent started = null;
                // Up to 400 tries 25 ms apart, about 10 seconds, for the first new intent that
                // names a managed activity type.
                for (var i = 0; i < 400 && started == null; i++)
                {
                    lock (ContextWrapper.StartedIntents)
                        started = ContextWrapper.StartedIntents.Skip(before).FirstOrDefault(intent => intent.Component?.ManagedType != null);
                    if (started == null)
                        Thread.Sleep(25);
                }

                Assert.Equal(typeof(AccessHomeActivity), started?.Component.ManagedType);
                // The view model handed over for that intent must be the access home screen's.
                Assert.IsType<AccessHomeViewModel>(MvxAndroidViewModelHandover.TakeOrLoad(started, typeof(AccessHomeActivity)));
            }
            finally
            {
                Environment.SetEnvironmentVariable(Stubs.StubData.Variable, dataFolder);
            }
        }

        [Fact]
        public void ImageSharedToAPrivateMessage_WithoutStorageAccess_WaitsOnTheSplashScreenForThePermission()
        {
            var share = new ShareImageProbe { Intent = new Intent(Intent.ActionSend).SetType("image/png") };

            // A send intent of type image/png; the test expects start-up to stop on the splash
            // screen to wait for a permission.
            Assert.Equal(InitializationCompletionMode.BreakOnSplashScreenForPermission, share.Parameters().CompletionMode);
        }

        [Fact]
        public void ConfigurationLoad_StoredUserIdIsNoGuid_GivesAnEmptyConfigurationInsteadOfHanging()
        {
            // "x" cannot be read as a Guid.
            WithPreferences("{\"LastUserId\":\"x\"}", () =>
            {
                var load = Started<MobileAppConfigSdo>("InitAppConfiguration");

                // Wait returns false after 5 seconds, so a load that hangs fails here rather than
                // blocking the run.
                Assert.True(load.Wait(TimeSpan.FromSeconds(5)));
                Assert.True(load.Result.IsActive);
            });
        }

        [Fact]
        public void UserContextLoad_SavedTokenAndStoredCompanyIdIsNoGuid_GivesFalseInsteadOfHanging()
        {
            // The token is shared app-wide, so it is saved and put back in the finally block.
            var token = EltariaApiSecurity.Instance.CurrentApiPayload.AuthToken;
            EltariaApiSecurity.Instance.CurrentApiPayload.AuthToken = new MobileToken { AccessToken = "t", Expires = DateTime.UtcNow.AddHours(1) };
            try
            {
                WithPreferences("{\"LastCompanyId\":\"x\"}", () =>
                {
                    var load = Started<bool>("InitUserContext");

                    Assert.True(load.Wait(TimeSpan.FromSeconds(5)));
                    Assert.False(load.Result);
                });
            }
            finally
            {
                EltariaApiSecurity.Instance.CurrentApiPayload.AuthToken = token;
            }
        }

        [Fact]
        public void TokenLoad_StoredTokenUnreadableAndStoreRefusesWrites_GivesNoTokenInsteadOfHanging()
        {
            // Start makes the host's IoC registrations before secure storage is used.
            ViewModelHost.Start();
            var token = EltariaApiSecurity.Instance.CurrentApiPayload.AuthToken;
            EltariaApiSecurity.Instance.CurrentApiPayload.AuthToken = null;
            try
            {
                WithPreferences("{}", () =>
                {
                    SecureStorageService.Instance.SetEltariaAuthToken(null).Wait();
                    // A value under the token key that cannot be read as a token.
                    Microsoft.Maui.Storage.SecureStorage.SetAsync("soctoken", "not a token").Wait();
                    // A directory at the temporary file's path makes writing that file fail.
                    Directory.CreateDirectory(Path.Combine(Stubs.StubData.Folder("Essentials"), "securestorage.json.tmp"));

                    var load = Started<MobileToken>("InitAppToken");

                    Assert.True(load.Wait(TimeSpan.FromSeconds(5)));
                    // An unreadable token with a store that refuses writes must end as no token.
                    Assert.Null(load.Result);
                });
            }
            finally
            {
                EltariaApiSecurity.Instance.CurrentApiPayload.AuthToken = token;
            }
        }

        /// <summary>Runs the action with a data folder of its own, holding these preferences.</summary>
        private static void WithPreferences(string preferences, Action action)
        {
            var dataFolder = Environment.GetEnvironmentVariable(Stubs.StubData.Variable);
            Environment.SetEnvironmentVariable(Stubs.StubData.Variable, Directory.CreateTempSubdirectory("eltaria-start").FullName);
            try
            {
                // Written to the Essentials subfolder of the new data folder before the action
                // runs.
                File.WriteAllText(Path.Combine(Stubs.StubData.Folder("Essentials"), "preferences.json"), preferences);
                action();
            }
            finally
            {
                Environment.SetEnvironmentVariable(Stubs.StubData.Variable, dataFolder);
            }
        }

        /// <summary>Starts one of the loads the app's Initialize blocks on.</summary>
        private static Task<T> Started<T>(string load) =>
            (Task<T>)typeof(AndroidApp).GetMethod(load, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(new AndroidApp(), null);

        /// <summary>
        /// Subclassed only to reach the protected initialization parameters of the share activity.
        /// </summary>
        private sealed class ShareImageProbe : ShareImagePrivateMessageActivity
        {
            public SplashScreenInitializationParameters Parameters() => GetInitializationParameters(this);
        }
    }
}
