/*
 * Runs chat screens through the app's Android presenter or their own fragments, with API calls
 * answered by the local web API listener. The reactions test navigates to the reactions detail
 * inside a bare FragmentActivity host. It then builds the dialog's view and checks its tabs and
 * one tab's reactions. The add-users test picks a member, formats the top bar, taps its only
 * visible item and reads the navigation result. The join-group test binds the groups list and
 * scrolls to its end twice to show the next page is fetched once.
 */
using Android.Views;
using Android.Widget;
using AndroidX.Fragment.App;
using AndroidX.RecyclerView.Widget;
using AndroidX.ViewPager.Widget;
using Eltaria.DataObject.Push;
using Eltaria.Mobile.Core.Services.Navigation;
using Eltaria.Mobile.EmbeddedResources;
using Google.Android.Material.Tabs;
using MvvmCross;
using MvvmCross.Platforms.Android;
using MvvmCross.Presenters;
using Renlaro.Eltaria.Mobile.Droid;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Chat;
using Eltaria.Mobile.Core.ViewModels.Chat;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Renlaro.Eltaria.Mobile.Droid.ViewModels.Competition;
using Renlaro.Eltaria.Mobile.Droid.Views.Dialogs.Reactions;
using Xunit;
using static Eltaria.Tests.ViewModelHost;
using static Eltaria.Tests.WebApiRootServer;
using ChatDialogMessageReactionDetailViewModel = Eltaria.Mobile.Core.ViewModels.Reactions.CustomReactionDetailViewModel;

namespace Eltaria.Tests
{
    /// <summary>
    /// Android's presenter shows the chat's screens.
    /// </summary>
    [Collection("WebApiRoot")]
    public class ChatScreensTests
    {
        [Fact]
        public async Task MessageReactionsDetail_IsShownAsADialog_WithATabPerFilter()
        {
            // Resets the shared registrations, then swaps the test presenter for the app's Android
            // presenter, with a bare FragmentActivity as the top activity.
            AppScreens.Start();
            var host = new FragmentActivity();
            Mvx.IoCProvider.RegisterSingleton<IMvxAndroidCurrentTopActivity>(new RootScreensTests.TopActivity(host));
            Mvx.IoCProvider.RegisterSingleton<IMvxViewPresenter>(new MvxEltariaViewPresenter(new[] { typeof(MainApplication).Assembly }));
            Guid roomId = Guid.NewGuid(), messageId = Guid.NewGuid();
            // Two reaction groups: type 0 with two users and type 5 with one, three reactions in
            // all.
            const string reactions = "[{\"Type\":0,\"Users\":[{\"Id\":\"" + "11111111-1111-1111-1111-111111111111" + "\"},{\"Id\":\"22222222-2222-2222-2222-222222222222\"}]},"
                + "{\"Type\":5,\"Users\":[{\"Id\":\"33333333-3333-3333-3333-333333333333\"}]}]";

            CustomReactionDetailDialogFragment dialog = null;
            // Only the reactions path gets a body; any other request gets null from the handler.
            await ServeAsync(path => path.EndsWith($"/Chat/Rooms/{roomId}/Messages/{messageId}/Reactions") ? reactions : null, async () =>
            {
                // As a chat message's reactions view opens it.
                await NavigationService.Instance.Navigate<ChatDialogMessageReactionDetailViewModel, ChatDialogMessageReactionDetailViewModel.Navigation>(
                    new ChatDialogMessageReactionDetailViewModel.Navigation(messageId, PushGroupKeySdo.ChatRoom, roomId));
                // The presenter adds the dialog to the host's fragment manager; Single fails if it
                // added none or several.
                dialog = host.SupportFragmentManager.Fragments.OfType<CustomReactionDetailDialogFragment>().Single();
                await dialog.ViewModel.InitializeTask;
            });

            // The view is created by hand after the listener has stopped, so the view model's
            // reactions must already be loaded.
            var view = dialog.OnCreateView(LayoutInflater.From(host), null, null);
            dialog.OnViewCreated(view, null);

            var tabs = view.FindViewById<TabLayout>(Resource.Id.tabLayout);
            // The first tab is the "all" label formatted with the total, 3. One tab per group
            // follows, labelled by its user count: 2, then 1.
            Assert.Equal(new[] { string.Format(ChatStrings.TxtAllReactionsFilterLabel, 3), "2", "1" },
                Enumerable.Range(0, 3).Select(i => tabs.GetTabAt(i)?.Text));
            var pages = (Renlaro.Eltaria.Mobile.Droid.Views.Adapters.MvxViewPagerFragmentAdapter)view.FindViewById<ViewPager>(Resource.Id.view_pager).Adapter;
            // Page 1 is the tab for the first group, type 0, which has two users, so its view
            // model lists 2 reactions.
            var lovePage = (ChatReactionsDetailTabViewModel)((MvvmCross.Views.IMvxView)pages.GetItem(1)).ViewModel;
            await lovePage.InitializeTask;
            Assert.Equal(2, lovePage.Reactions.Count);
        }

        [Fact]
        public async Task AddUsers_TheItemTheTopBarShowsOncePicked_CreatesTheRoomWithThePickedMember()
        {
            AppScreens.Start();
            // A limit of 10 participants leaves room for the single member being picked.
            Eltaria.Mobile.Common.EltariaApp.Instance.CurrentCompanyParameters.FeaturesConfigurations.ChatMaxParticipantsPerRoom = 10;
            var bob = Guid.NewGuid();
            Task<ChatAddUsersViewModel.Result> created = null;
            ChatAddUsersViewModel addUsers = null;
            // The members directory answers with one user, Bob; every other path gets a bare
            // success.
            await ServeAsync(path => path.Contains("/MembersDirectory?")
                ? $"{{\"Success\":true,\"PaginatedMembers\":[{{\"Item\":{{\"Type\":\"User\",\"Id\":\"{bob}\",\"Firstname\":\"Bob\"}}}}],\"PagingInfos\":{{}}}}" : "{\"Success\":true}", async () =>
            {
                // Not awaited here: the task completes with the created room only once the screen
                // returns its result, after the top bar item is tapped.
                created = NavigationService.Instance.Navigate<ChatAddUsersViewModel, ChatAddUsersViewModel.Navigation, ChatAddUsersViewModel.Result>(
                    new ChatAddUsersViewModel.Navigation(new List<Guid>()));
                addUsers = await AppScreens.WaitShown<ChatAddUsersViewModel>();
            });
            // Picks Bob, the first and only member, before the top bar is built from
            // ShouldDisplayNextLabel.
            await addUsers.Members[0].SelectCommand.ExecuteAsync();

            // The top bar as the screen formats it once a member is picked, and a tap on the item it shows.
            var activity = new Android.App.Activity();
            activity.InvalidateOptionsMenu();
            activity.TopBarMenu.FormatEltariaMenu(activity, new EltariaActionBarBuilder().ShowNextLabel(addUsers.ShouldDisplayNextLabel).Build());
            // Exactly one item must be visible: the item shown once a member is picked. Single
            // fails if the bar shows none or several.
            var shown = Enumerable.Range(0, activity.TopBarMenu.Size()).Select(activity.TopBarMenu.GetItem).Single(i => i.IsVisible);
            new ChatAddUsersFragment { ViewModel = addUsers }.OnOptionsItemSelected(shown);

            // Waits at most 5 seconds; the created room's participants must be Bob alone.
            Assert.Equal(bob, Assert.Single((await created.WaitAsync(TimeSpan.FromSeconds(5))).Participants).Id);
        }

        [Fact]
        public async Task JoinGroup_AScrollToTheEndOfTheGroups_LoadsTheirNextPageOnce()
        {
            AppScreens.Start();
            // Builds a page of count groups with a given NextPage; page 2 below is built with
            // NextPage 0.
            static string Groups(int count, int nextPage) => "{\"Success\":true,\"PagingInfos\":{\"HasPaging\":true,\"NextPage\":" + nextPage + "},\"PaginatedList\":["
                + string.Join(",", Enumerable.Range(0, count).Select(_ => $"{{\"Id\":\"{Guid.NewGuid()}\",\"Name\":\"Group\",\"ConversationType\":1}}")) + "]}";
            ChatJoinGroupViewModel join = null;
            // Page 1 has 5 groups and page 2 has 2, so 7 once both are loaded; every other path
            // gets null.
            var paths = await ServeAsync(path => path.Contains("/Chat/Rooms/Audience?page=1") ? Groups(5, 2) : path.Contains("/Chat/Rooms/Audience?page=2") ? Groups(2, 0) : null, async () =>
            {
                join = await AppScreens.Open<ChatJoinGroupViewModel>();
                // The screen's view as its layout makes it: its list, which the screen itself binds.
                var view = new FrameLayout(new FragmentActivity());
                // OnViewCreated finds the list by its id, so this one RecyclerView stands in for
                // the whole layout.
                view.AddView(new RecyclerView(view.Context) { Id = Resource.Id.recycler_view });
                new ChatJoinGroupFragment { ViewModel = join }.OnViewCreated(view, null);
                var list = view.FindViewById<RecyclerView>(Resource.Id.recycler_view);

                list.ScrollToEnd();
                await Until(() => join.Groups.Count == 7);
                // A second scroll after all 7 groups are in, to check that page 2 is not requested
                // again.
                list.ScrollToEnd();
            });

            // ServeAsync returns every requested path; page 2 must appear exactly once.
            Assert.Single(paths, p => p.Contains("/Chat/Rooms/Audience?page=2"));
        }
    }
}
