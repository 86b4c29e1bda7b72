/*
 * Checks the root activity's top bar on Android: which TopBarMenu items its screens show, and what
 * a tap on one does to the view model. Each test starts ViewModelHost, takes the shown root from
 * RootScreensTests and navigates to a screen. Server answers come from FakeWebApi routes or from
 * WebApiRootServer.ServeAsync, whose handler returns a body for paths it recognises and null for
 * the rest, and whose body runs while the server answers. TodaysPostInTheCalendar gives a calendar
 * with one post today, and LoadsEnded waits until the calendar stops loading days, so the
 * timeline's requests are answered before the server stops.
 */
using System.Reflection;
using Android.App;
using Eltaria.DataObject.Competition;
using Eltaria.Mobile.Client;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Common.Models.Authentication;
using Eltaria.Mobile.Core.CrossPlugins.PushNotifications;
using Eltaria.Mobile.Core.Services.Navigation;
using Eltaria.Mobile.Core.ViewModels.Calendar;
using Eltaria.Mobile.Core.ViewModels.Competition;
using Eltaria.Mobile.Core.ViewModels.Notifications;
using Eltaria.Mobile.Core.ViewModels.Root;
using MvvmCross;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.Platforms.Android;
using MvvmCross.Views;
using Renlaro.Eltaria.Mobile.Droid;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Fragments.Calendar;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Renlaro.Eltaria.Mobile.Droid.Views.Activities;
using Renlaro.Eltaria.Mobile.Droid.Views.Fragments;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.Companies;
using Xunit;

namespace Eltaria.Tests
{
    /// <summary>
    /// The top bar of the root screen: the items its screens show, shown by their menu providers or
    /// formatted by the screens, and what a tap on them does.
    /// </summary>
    [Collection("WebApiRoot")]
    public class TopBarTests
    {
        [Fact]
        public async Task Calendar_ItsTimelineItem_SwitchesToTheTimelineAndBack()
        {
            ViewModelHost.Start();
            var root = RootScreensTests.ShownRoot();
            var today = TodaysPostInTheCalendar();
            CalendarViewModel calendar = null;
            // Only calendar paths get today's post.
            await WebApiRootServer.ServeAsync(path => path.Contains("/Calendar?") ? today : null, async () =>
            {
                await NavigationService.Instance.Navigate<CalendarViewModel>();
                // The calendar view model is picked among the view models of the root's fragments,
                // and there must be exactly one.
                calendar = root.SupportFragmentManager.Fragments.OfType<IMvxView>().Select(v => v.ViewModel).OfType<CalendarViewModel>().Single();
                // Its first load has to end before the menu reflects the calendar.
                await calendar.InitializeTask;

                // The item its menu provider shows, tapped: the activity leaves it to the providers.
                var timeline = (Android.Views.MenuItem)root.TopBarMenu.FindItem(Resource.Id.optionsMenuTimelineType);
                // The timeline item is visible while the calendar is shown.
                Assert.True(timeline.IsVisible);
                timeline.PerformClick();
                // The tap goes through the menu item itself, so the mode changes only if a menu
                // provider handles it.
                Assert.Equal(CalendarViewModel.DisplayModeEnum.Timeline, calendar.DisplayMode);
                // The timeline loads the weeks around the day, one after another, while the server is here.
                await LoadsEnded(calendar);
                // A second tap on the same item turns the timeline back into the calendar.
                timeline.PerformClick();
                Assert.Equal(CalendarViewModel.DisplayModeEnum.Calendar, calendar.DisplayMode);
            });
        }

        [Fact]
        public async Task Calendar_ADayTappedAfterTheTimelineWasScrolled_BringsTheTimelineToThatDay()
        {
            ViewModelHost.Start();
            var root = RootScreensTests.ShownRoot();
            var today = TodaysPostInTheCalendar();
            // Counts every request; Interlocked because the handler can run on the server's
            // threads.
            var asked = 0;
            await WebApiRootServer.ServeAsync(path => { Interlocked.Increment(ref asked); return path.Contains("/Calendar?") ? today : null; }, async () =>
            {
                await NavigationService.Instance.Navigate<CalendarViewModel>();
                // Keeps the fragment itself, which is needed below to reach its list view and its
                // day handler.
                var screen = root.SupportFragmentManager.Fragments.OfType<IMvxView>().Single(v => v.ViewModel is CalendarViewModel);
                var calendar = (CalendarViewModel)screen.ViewModel;
                await calendar.InitializeTask;
                ((Android.Views.MenuItem)root.TopBarMenu.FindItem(Resource.Id.optionsMenuTimelineType)).PerformClick();
                await LoadsEnded(calendar);

                // The timeline as its layout makes it, scrolled by the user to its end, then today tapped in the week strip.
                var list = ((AndroidX.Fragment.App.Fragment)screen).View.FindViewById<MvxRecyclerView>(Resource.Id.listView);
                // The layout manager and ItemsSource are set by hand, as the layout would give
                // them, so that the list can scroll.
                list.SetLayoutManager(new CatchExceptionLinearLayoutManager(root));
                list.ItemsSource = calendar.SelectedDateEvents;
                list.ScrollToEnd();
                // OnWeekDayClicked is reached by reflection and given today as a LocalDate, as a
                // tap in the week strip would.
                screen.GetType().GetMethod("OnWeekDayClicked").Invoke(screen, new object[] { Org.Threeten.BP.LocalDate.Now() });

                var todayPosition = ((CalendarEventAdapter)list.GetAdapter()).GetCurrentDatePosition();
                // A position of -1 would mean the adapter has no row for today.
                Assert.NotEqual(-1, todayPosition);
                // The first visible row is today's, so the tap brought the list back from its end.
                Assert.Equal(todayPosition, ((AndroidX.RecyclerView.Widget.LinearLayoutManager)list.GetLayoutManager()).FindFirstVisibleItemPosition());
                // The weeks the scrolls load are answered before the server stops.
                await LoadsEnded(calendar);
                // Settled is handed a reader of the request count, read with Volatile so the
                // latest increments are seen.
                await ViewModelHost.Settled(() => Volatile.Read(ref asked));
            });
        }

        [Fact]
        public async Task Competition_ThePredictionsPageItems_AreShownAgainAfterBackFromAMatch()
        {
            ViewModelHost.Start();
            var root = RootScreensTests.ShownRoot();
            // Fetched once; the same menu item is checked through every step.
            var refresh = root.TopBarMenu.FindItem(Resource.Id.menuItem_Refresh);

            // Only the current competition path is answered, with a bare success.
            await WebApiRootServer.ServeAsync(path => path.Contains("/Competitions/Current") ? "{\"Success\":true}" : null, async () =>
            {
                // The competition, its predictions page's item shown once it is loaded, then a match's detail over it.
                await NavigationService.Instance.Navigate<CompetitionLeaderboardViewModel, CompetitionLeaderboardViewModel.Navigation>(new CompetitionLeaderboardViewModel.Navigation());
                // The item shows only once the leaderboard has loaded, so this polls.
                await ViewModelHost.Until(() => refresh.IsVisible);
                await NavigationService.Instance.Navigate<CompetitionMatchDetailViewModel, CompetitionMatchDetailViewModel.Navigation>(
                    new CompetitionMatchDetailViewModel.Navigation { Match = new PostSocMatchSdo { Match = new MatchSdo { MatchId = Guid.NewGuid() } } });
            });
            // Checked after the server stopped: the match detail over the leaderboard hides the
            // item.
            Assert.False(refresh.IsVisible);

            root.OnBackPressed();
            // Going back from the match must show the item again without another load.
            Assert.True(refresh.IsVisible);
        }

        [Fact]
        public void UserRequests_ThePageHidingItsFilterButton_LeavesTheNewRequestItemShown()
        {
            ViewModelHost.Start();
            var root = RootScreensTests.ShownRoot();
            // The bridge the screen hands its page, called as the page's script calls it.
            var bridge = Activator.CreateInstance(typeof(MyUserRequestsFragment).GetNestedType("MyUserRequestsJavascriptInterface", BindingFlags.NonPublic), root, null, null);
            bridge.GetType().GetMethod("UserRequestListDisplayFilterButton").Invoke(bridge, null);
            // The filter button is shown and then hidden, as the page's script would do.
            bridge.GetType().GetMethod("UserRequestListHideFilterButton").Invoke(bridge, null);

            Assert.False(root.TopBarMenu.FindItem(Resource.Id.menuItem_Facets).IsVisible);
            // Hiding the filter button hides the facets item but must leave the new-request item
            // shown.
            Assert.True(root.TopBarMenu.FindItem(Resource.Id.menuItem_NsvSendInviteLabel).IsVisible);
        }

        [Fact]
        public async Task Notifications_TheDeleteItem_EntersSelection_ThenDeletesTheCheckedOnes_AndNothingWhenNoneIs()
        {
            var (first, second) = (Guid.NewGuid(), Guid.NewGuid());
            // Two notifications, each with a TryOpenLink click action, and an archive route that
            // reports success.
            using var api = new FakeWebApi()
                .Route("GET", "Notifications?", new[] { first, second }.Select(id => new { Id = id, NotificationClickAction = new { ClickAction = "TryOpenLink" } }))
                .Route("POST", "Notifications/ArchiveList", new { Succeeded = true });
            var app = ViewModelHost.Start();
            // An access token valid for an hour, so the list's calls carry authentication.
            EltariaApiSecurity.Instance.CurrentApiPayload.AuthToken = new MobileToken { AccessToken = "t", Expires = DateTime.UtcNow.AddHours(1) };
            EltariaApp.Instance.CurrentCompany = new Company { Id = Guid.NewGuid() };
            EltariaApp.Instance.CurrentCompanyParameters = new CompanyParameters();
            // An idle badge client is registered only when none is, since the IoC container is
            // shared across tests.
            if (!Mvx.IoCProvider.CanResolve<IBadgeIconClient>())
                Mvx.IoCProvider.RegisterSingleton(DispatchProxy.Create<IBadgeIconClient, ContentViewModelTests.IdleClient>());
            var list = await app.Open<NotificationsViewModel>();

            // The top bar as the screen formats it, and taps on the item it shows.
            var activity = new Activity();
            activity.InvalidateOptionsMenu();
            // Formats the menu as the notifications screen does, asking only for the share/delete
            // button.
            activity.TopBarMenu.FormatEltariaMenu(activity, new EltariaActionBarBuilder().ShowShareDeleteButton(true).Build());
            // Exactly one item ends up visible, the delete item, and Single fails otherwise.
            var delete = Enumerable.Range(0, activity.TopBarMenu.Size()).Select(activity.TopBarMenu.GetItem).Single(i => i.IsVisible);
            var screen = new NotificationFragment { ViewModel = list };
            // The first tap enters selection mode.
            screen.OnOptionsItemSelected(delete);
            Assert.True(list.IsSelecting);
            // Two taps with nothing checked; Assert.Single below requires that they send no
            // archive request.
            screen.OnOptionsItemSelected(delete);
            screen.OnOptionsItemSelected(delete);
            // Both notifications are checked, so the last tap must archive them.
            list.Notifications[0].IsSelected = list.Notifications[1].IsSelected = true;
            screen.OnOptionsItemSelected(delete);

            // The archive call is sent asynchronously, so this polls until its path is seen.
            await ViewModelHost.Until(() => api.Paths.Any(p => p.Contains("ArchiveList")));
            Assert.Single(api.Paths, p => p.Contains("ArchiveList"));
            Assert.Contains(first.ToString(), api.Body("ArchiveList"));
            Assert.Contains(second.ToString(), api.Body("ArchiveList"));
        }

        /// <summary>The calendar the server gives: one post today.</summary>
        private static string TodaysPostInTheCalendar() =>
            "{\"Success\":true,\"CalendarItems\":[{\"Date\":\"" + DateTime.UtcNow.ToString("yyyy-MM-dd") + "T00:00:00Z\",\"ItemCount\":1,\"Items\":[{\"TileType\":\"CalendarUgc\","
            + "\"State\":\"published\",\"Tile\":{\"Type\":\"InternalNews\",\"PostId\":\"" + Guid.NewGuid() + "\",\"Texts\":{\"Title\":\"Lyon\"}}}]}]}";

        /// <summary>Waits until the calendar has not been loading a day for half a second.</summary>
        private static async Task LoadsEnded(CalendarViewModel calendar)
        {
            // The counter resets to 0 whenever a day is loading and grows by one otherwise, with a
            // check every 25 ms, so 20 quiet checks in a row (about half a second) end the wait.
            // For example, a load seen at the 10th check restarts the count, so the wait lasts at
            // least 10 + 20 checks.
            for (var quiet = 0; quiet < 20; quiet = calendar.IsLoadingDay ? 0 : quiet + 1)
                await Task.Delay(25);
        }
    }
}
