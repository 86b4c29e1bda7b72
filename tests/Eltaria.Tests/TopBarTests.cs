using System.Runtime.CompilerServices;
using Android.App;
using Eltaria.Mobile.Core.Services.Navigation;
using Eltaria.Mobile.Core.ViewModels.Calendar;
using Eltaria.Mobile.Core.ViewModels.Root;
using MvvmCross;
using MvvmCross.Platforms.Android;
using MvvmCross.Presenters;
using MvvmCross.Views;
using Renlaro.Eltaria.Mobile.Droid;
using Renlaro.Eltaria.Mobile.Droid.Views.Activities;
using Xunit;

namespace Eltaria.Tests
{
    /// <summary>
    /// The root screen's top bar as the screens shown in it make it, through their menu providers.
    /// </summary>
    [Collection("WebApiRoot")]
    public class TopBarTests
    {
        [Fact]
        public async Task Calendar_ItsTimelineItem_SwitchesToTheTimelineAndBack()
        {
            ViewModelHost.Start();
            var root = new RootActivity { ViewModel = (RootViewModel)RuntimeHelpers.GetUninitializedObject(typeof(RootViewModel)) };
            Mvx.IoCProvider.RegisterSingleton<IMvxAndroidCurrentTopActivity>(new TopActivity(root));
            Mvx.IoCProvider.RegisterSingleton<IMvxViewPresenter>(new MvxEltariaViewPresenter(new[] { typeof(MvxEltariaViewPresenter).Assembly }));
            // The root screen as created: its drawer toggle, and its top bar after the first resume.
            root.DrawerLayout = root.FindViewById<AndroidX.DrawerLayout.Widget.DrawerLayout>(Resource.Id.drawer_layout);
            root.InitDrawerMenu();
            root.InvalidateOptionsMenu();

            CalendarViewModel calendar = null;
            // Today's post in the calendar the server gives.
            var today = "{\"Success\":true,\"CalendarItems\":[{\"Date\":\"" + DateTime.UtcNow.ToString("yyyy-MM-dd") + "T00:00:00Z\",\"ItemCount\":1,\"Items\":[{\"TileType\":\"CalendarUgc\","
                + "\"State\":\"published\",\"Tile\":{\"Type\":\"InternalNews\",\"PostId\":\"" + Guid.NewGuid() + "\",\"Texts\":{\"Title\":\"Lyon\"}}}]}]}";
            await WebApiRootServer.ServeAsync(path => path.Contains("/Calendar?") ? today : null, async () =>
            {
                await NavigationService.Instance.Navigate<CalendarViewModel>();
                calendar = root.SupportFragmentManager.Fragments.OfType<IMvxView>().Select(v => v.ViewModel).OfType<CalendarViewModel>().Single();
                await calendar.InitializeTask;
            });

            var item = (Android.Views.MenuItem)root.TopBarMenu.FindItem(Resource.Id.optionsMenuTimelineType);
            Assert.True(item.IsVisible);
            item.PerformClick();
            Assert.Equal(CalendarViewModel.DisplayModeEnum.Timeline, calendar.DisplayMode);
            item.PerformClick();
            Assert.Equal(CalendarViewModel.DisplayModeEnum.Calendar, calendar.DisplayMode);
        }

        private sealed class TopActivity : IMvxAndroidCurrentTopActivity
        {
            public TopActivity(Activity activity) => Activity = activity;

            public Activity Activity { get; }
        }
    }
}
