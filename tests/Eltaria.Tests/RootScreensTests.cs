using Android.App;
using Android.Views;
using AndroidX.Fragment.App;
using Eltaria.Mobile.Core.ViewModels.Root;
using MvvmCross;
using MvvmCross.Platforms.Android;
using MvvmCross.Presenters;
using Renlaro.Eltaria.Mobile.Droid;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Views.Activities;
using Renlaro.Eltaria.Mobile.Droid.Views.Dialogs.Update;
using Renlaro.Eltaria.Mobile.Droid.Views.Fragments;
using Xunit;

namespace Eltaria.Tests
{
    /// <summary>
    /// The root screen's side menu, bottom bar and update notice as Android's presenter shows them.
    /// </summary>
    [Collection("WebApiRoot")]
    public class RootScreensTests
    {
        [Fact]
        public async Task ShowMenu_ShowsTheSideMenuAndTheBottomBar_ThenTheForcedUpdateTheServerAnnounces()
        {
            ViewModelHost.Start();
            var root = new RootViewModel();
            var rootActivity = new RootActivity { ViewModel = root };
            Mvx.IoCProvider.RegisterSingleton<IMvxAndroidCurrentTopActivity>(new TopActivity(rootActivity));
            Mvx.IoCProvider.RegisterSingleton<IMvxViewPresenter>(new MvxEltariaViewPresenter(new[] { typeof(MvxEltariaViewPresenter).Assembly }));
            T Shown<T>() where T : Fragment => rootActivity.SupportFragmentManager.Fragments.OfType<T>().SingleOrDefault();

            await WebApiRootServer.ServeAsync(path => path.Contains("checkcurrentversion") ? "{\"UpdateAvailable\":true,\"ForceUpdate\":true}" : null, async () =>
            {
                await root.ShowMenuCommand.ExecuteAsync(false);
                for (var i = 0; i < 200 && (Shown<DeviceUpdateFragment>() == null || Shown<MenuFragment>()?.ViewModel.InitializeTask?.IsCompleted != true); i++)
                    await Task.Delay(25);
            });

            Assert.Equal(Resource.Id.nav_host_fragment, Shown<MenuFragment>().Id);
            var bar = Shown<BottomNavigationFragment>();
            Assert.Equal(Resource.Id.bottom_navigation_container, bar.Id);
            var update = Shown<DeviceUpdateFragment>();
            Assert.True(update.ViewModel.ForceUpdate);
            Assert.False(update.Cancelable);

            bar.OnViewCreated(bar.OnCreateView(LayoutInflater.From(rootActivity), null, null), null);
            Assert.True(rootActivity.BottomNavigationView.Menu.FindItem("MenuEntryHome".GetMenuEntryViewId()).IsVisible);
        }

        private sealed class TopActivity : IMvxAndroidCurrentTopActivity
        {
            public TopActivity(Activity activity) => Activity = activity;

            public Activity Activity { get; }
        }
    }
}
