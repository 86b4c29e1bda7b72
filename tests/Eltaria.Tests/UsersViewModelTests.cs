/*
 * These tests drive the signed-in user's screens and check both the view models' state and the
 * requests they send. Each test declares the answers of a FakeWebApi and calls SignedIn to fill
 * the app-wide singletons. It then opens a view model through ViewModelHost, runs its commands or
 * publishes messenger events, and asserts on the view model and on the recorded api.Paths and
 * api.Body. Because the user, company, IoC container and messenger are shared, the tests rely on
 * the "WebApiRoot" collection to run one at a time. Asynchronous outcomes are awaited by polling:
 * Until here, or the host's Until and Settled, rather than fixed delays.
 */
using Eltaria.DataObject.Legal;
using Eltaria.DataObject.QuietHours;
using Eltaria.DataObject.User;
using Eltaria.DataObject.User.Profile;
using Eltaria.DataObject.WebAPI.ApiResponses.QuietHours;
using Eltaria.Mobile.Client;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Common.Models.Authentication;
using Eltaria.Mobile.Core.CrossPlugins.PushNotifications;
using Eltaria.Mobile.Core.Messenging;
using Eltaria.Mobile.Core.Messenging.Share;
using Eltaria.Mobile.Core.Services.Preferences;
using Eltaria.Mobile.Core.ViewModels.Home;
using Eltaria.Mobile.Core.ViewModels.Invitations;
using Eltaria.Mobile.Core.ViewModels.Home.MoblockViewModels;
using Eltaria.Mobile.Core.ViewModels.Leaderboard;
using Eltaria.Mobile.Core.ViewModels.Notifications;
using Eltaria.Mobile.Core.ViewModels.Members;
using Eltaria.Mobile.Core.ViewModels.NewUserProfile;
using Eltaria.Mobile.Core.ViewModels.NewUserProfile.View;
using Eltaria.Mobile.Core.ViewModels.QuietHours;
using Eltaria.Mobile.Core.ViewModels.Root;
using Eltaria.Mobile.Core.ViewModels.Root.Menus;
using MvvmCross;
using MvvmCross.IoC;
using System.Reflection;
using Eltaria.Mobile.Core.ViewModels.Search;
using Eltaria.Search.Models.Search;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.Companies;
using Xunit;

namespace Eltaria.Tests
{
    /// <summary>
    /// The signed-in user's screens, joined as in AccessViewModelTests: the
    /// menu built from the company's parameters, the home screen's blocks, a profile, the members
    /// directory's sorting and search, search with facets, and the quiet hours saved to the web API.
    /// </summary>
    [Collection("WebApiRoot")]
    public class UsersViewModelTests
    {
        /// <summary>
        /// Fills the singletons a signed-in session reads: a token that expires an hour from now, a
        /// company with a fresh id, the given parameters, and a user with a fresh id whose rank
        /// defaults to 0 and points to 1. The host is started first and the values are set after
        /// it, so each test begins with this user and company.
        /// </summary>
        private static ViewModelHost SignedIn(CompanyParameters parameters, int rank = 0, int points = 1)
        {
            var app = ViewModelHost.Start();
            // The expiry is set one hour ahead so the token still counts as unexpired for the
            // length of any test.
            EltariaApiSecurity.Instance.CurrentApiPayload.AuthToken = new MobileToken { AccessToken = "t", Expires = DateTime.UtcNow.AddHours(1) };
            EltariaApp.Instance.CurrentCompany = new Company { Id = Guid.NewGuid(), Name = "Corp" };
            EltariaApp.Instance.CurrentCompanyParameters = parameters;
            EltariaApp.Instance.CurrentUserProfile = new UserProfileSdo { User = new UserSdo { Id = Guid.NewGuid(), Rank = rank, Points = points } };
            // The chained assignment turns both flags on, so what a screen shows about rank or
            // points follows from the user's own values and the screen's rules.
            EltariaApp.Instance.ShowRank = EltariaApp.Instance.ShowPoints = true;
            return app;
        }

        [Fact]
        public async Task Menu_ShowsTheEntriesTheCompanyEnables_AndAnUnrankedUserReadsADash()
        {
            // Only the config endpoint is answered, with an active configuration, since the menu
            // reads it when it opens.
            using var api = new FakeWebApi().Route("GET", "mobiles/config", new { Success = true, Config = new { IsActive = true } });
            // The user detail page is on and the forest is off, which the test expects to show as
            // a visible Members entry and a hidden MyTrees entry.
            var app = SignedIn(new CompanyParameters { IsUserDetailPageEnabled = true, IsForestEnabled = false });

            var menu = await app.Open<MenuViewModel>();

            Assert.True(menu.MenuEntries["MenuEntryMembers"].ShouldBeVisible);
            Assert.False(menu.MenuEntries["MenuEntryMyTrees"].ShouldBeVisible);
            Assert.IsType<ChallengeMenuEntryViewModel>(menu.MenuEntries["MenuEntryChallenges"]);
            // The entries' orders, sorted, must equal exactly 1 to 19, so a gap or a duplicated
            // order fails the test as surely as a missing entry.
            Assert.Equal(Enumerable.Range(1, 19), menu.MenuEntries.Values.Select(e => e.Order).OrderBy(o => o));
            // With the default rank of 0 from SignedIn, the header reads "-" and hides the rank
            // even though ShowRank was switched on.
            Assert.Equal("-", menu.MenuHeader.PositionLabel);
            Assert.False(menu.MenuHeader.DisplayRank);
        }

        [Fact]
        public async Task Menu_TheUsersSignOutTellsTheServer_AndForgetsThePoliciesAccepted()
        {
            using var api = new FakeWebApi()
                .Route("GET", "mobiles/config", new { Success = true, Config = new { IsActive = true } })
                .Route("POST", "Authentication/logout", true);
            var app = SignedIn(new CompanyParameters());
            // The chained assignment records the current company as the last one used and keeps
            // its id for setting and reading the policy flag.
            var company = PreferencesService.Instance.LastCompanyId = EltariaApp.Instance.CurrentCompany.Id;
            // The policy is marked accepted before sign-out, so the final assert shows that
            // sign-out cleared it rather than that it was never set.
            PreferencesService.Instance.SetPolicyAcceptedForCop(company, CguTypeSdo.PrivacyPolicy, true);
            var menu = await app.Open<MenuViewModel>();

            await menu.SignOutCommand.ExecuteAsync(typeof(MenuViewModel));
            // Waiting on the request count lets the logout request reach the fake before its paths
            // are read.
            await ViewModelHost.Settled(() => api.Paths.Count);

            Assert.Contains(api.Paths, p => p.EndsWith("/Authentication/logout"));
            Assert.False(PreferencesService.Instance.IsPolicyAcceptedForCop(company, CguTypeSdo.PrivacyPolicy));
        }

        [Fact]
        public async Task Home_ShowsThePinnedPostsTheApiGives_AsPostBlocksReadFromTheirPost()
        {
            // One pinned block carries one post with exactly one category, which the assertions
            // below read back.
            using var api = new FakeWebApi().Route("GET", "/Moblock/", new
            {
                Success = true,
                Moblocks = new[] { new { Type = "Pinned", Posts = new[] { new { Id = Guid.NewGuid(), Text = "Kick-off day", CategoryList = new[] { new { Id = Guid.NewGuid(), Name = "News" } } } } } },
            });
            var app = SignedIn(new CompanyParameters());
            // A RootViewModel is built through the container before the home screen opens, as in
            // every home test here.
            MvxIoCProvider.Instance.IoCConstruct<RootViewModel>();

            var home = await app.Open<HomeViewModel>();
            // Polls until the loaded blocks contain a post block; Until gets null until then and
            // throws if none appears within its time limit.
            var carousel = await Until(() => home.Moblocks?.OfType<PostMoblockViewModel>().FirstOrDefault());

            var post = Assert.Single(carousel.Posts);
            Assert.True(post.IsPinned);
            // With a single category the first one is "News" and no "more categories" marker is
            // shown.
            Assert.Equal(("Kick-off day", "News", false), (post.Text, post.FirstCategoryOrChannel.Name, post.ShouldShowMoreCategoriesOrChannels));
        }

        [Fact]
        public async Task Home_AChannelOpenedFromAnotherScreen_ShowsItsPosts_AndIsNoLongerChanging()
        {
            // The channel's id is shared by the routes and the event, so the routes answer only
            // requests for this channel.
            var sports = Guid.NewGuid();
            // Answers the empty home, the channel list, the channel's wall block, its posts and
            // the activity tracking post.
            using var api = new FakeWebApi()
                .Route("GET", "/Moblock/", new { Success = true, Moblocks = new object[0] })
                .Route("GET", "/Channels/?", new { Success = true, Channels = new[] { new { Type = "Colored", Id = sports, Name = "Sports" } } })
                .Route("GET", $"/Channels/{sports}/Moblocks/", new[] { new { Type = "Wall", Id = Guid.NewGuid(), ChannelId = sports, PinFilter = "All" } })
                .Route("GET", $"/Posts/Channel/{sports}", new { Success = true, Posts = new[] { new { Id = Guid.NewGuid(), Title = "Derby night" } } })
                .Route("POST", "Channels/PostChannelActivity", new { Success = true });
            var app = SignedIn(new CompanyParameters());
            MvxIoCProvider.Instance.IoCConstruct<RootViewModel>();
            var home = await app.Open<HomeViewModel>();

            // As a post's channel tapped on another screen asks for it.
            EltariaMvxMessenger.Instance.Publish(new MvxChangeChannelActivationEvent(this, sports));

            // The channel's posts may be shown before its load ends, so the flag is awaited with them.
            await ViewModelHost.Until(() => home.CurrentRequest?.ChannelId == sports && home.MoBlocksLoaded && !home.IsChangingChannel);
            // The channel's tracking is answered before the test ends, so it is not sent again later.
            await Until(() => api.Body("Channels/PostChannelActivity"));
        }

        [Fact]
        public async Task Home_AShareJobCanceledBeforeAnyShareJobCame_IsIgnored()
        {
            // An empty home answer is enough, since no share job is ever started.
            using var api = new FakeWebApi().Route("GET", "/Moblock/", new { Success = true, Moblocks = new object[0] });
            var app = SignedIn(new CompanyParameters());
            MvxIoCProvider.Instance.IoCConstruct<RootViewModel>();
            var home = await app.Open<HomeViewModel>();

            // A cancel arrives for a random job while none is known; the home must leave its share
            // items null rather than create a list.
            EltariaMvxMessenger.Instance.Publish(new ShareWorkerCanceledMessage(this) { JobId = Guid.NewGuid() });

            Assert.Null(home.ShareWorkerItems);
            // Waits until the request count settles, so the home's loading has finished before the
            // fake is disposed.
            await ViewModelHost.Settled(() => api.Paths.Count);
        }

        [Fact]
        public async Task Profile_OnlyTheUsersOwnOpens_WhenTheCompanyHidesMembersDetails()
        {
            using var api = new FakeWebApi();
            // Detail pages are off for members while gaming is on, so the leaderboard opens with
            // other users' details blocked.
            var app = SignedIn(new CompanyParameters { IsUserDetailPageEnabled = false, IsGamingEnabled = true });
            var me = EltariaApp.Instance.CurrentUserProfile.User.Id;
            var board = await app.Open<LeaderboardViewModel, LeaderboardViewModel.Nav>(new LeaderboardViewModel.Nav(false));

            // Another user's id is tried first, then the user's own id; only the second should
            // reach the server.
            await board.ShowUserDetailCommand.ExecuteAsync(Guid.NewGuid());
            await board.ShowUserDetailCommand.ExecuteAsync(me);

            await app.WaitShown<NewUserProfileViewModel>();
            // Exactly one detail request was made, and it names the user's own id.
            Assert.Contains($"/Users/{me}/detail/", Assert.Single(api.Paths, p => p.Contains("/detail/")));
        }

        [Fact]
        public async Task MyData_ADownloadTheServerRefuses_CanBeAskedForAgain()
        {
            // The summary answers an empty object and the download request is refused with Success
            // false.
            using var api = new FakeWebApi()
                .Route("GET", "GdprRequest/Summary", new { })
                .Route("POST", "GdprRequest/RequestDownloadData", new { Success = false });
            var app = SignedIn(new CompanyParameters());
            var data = await app.Open<NewUserProfileEditDatasViewModel>();
            Assert.True(data.CanSendDownloadRequest);

            await data.RequestDataDownloadCommand.ExecuteAsync();

            Assert.Contains(api.Paths, p => p.Contains("RequestDownloadData"));
            // After the refusal the request can be sent again and no download is marked as in
            // progress.
            Assert.Equal((true, false), (data.CanSendDownloadRequest, data.IsDataDownloadInProgress));
        }

        [Fact]
        public async Task Members_ListAsksTheDefaultSorting_ThenASearchRestartsAtPageOne()
        {
            // The server's default sort is field 1 descending, which the first list request must
            // carry as a query parameter.
            using var api = new FakeWebApi()
                .Route("GET", "MembersDirectory/AvailableSortingCriterias", new { Success = true, DefaultSelectedSortingCriteria = new { Field = 1, Descending = true } })
                .Route("GET", "MembersDirectory/AvailableFilters", new { Success = true, AvailableFilters = new object[0], DefaultSelectedFilters = new object[0] })
                .Route("GET", "MembersDirectory/FieldSettings", new { Success = true, FieldSettings = new object[0] })
                .Route("GET", "MembersDirectory", new { Success = true, PaginatedMembers = new[] { new { Item = new { Id = Guid.NewGuid(), FirstName = "Bob" } } } });
            var app = SignedIn(new CompanyParameters { IsUserDetailPageEnabled = true });

            var hub = await app.Open<MembersHubViewModel>();
            Assert.Single(hub.Members);
            Assert.Contains(api.Paths, p => p.Contains("MembersDirectory?") && p.Contains("sorting[descending]=True"));

            // The page is moved to 3 before searching, so a request with page=1 proves the search
            // started again at the first page.
            hub.CurrentMembersRequest.Page = 3;
            await hub.SearchCommand.ExecuteAsync("bob");
            // The last request that carries the search term is the one checked for its page.
            Assert.Contains("page=1", api.Paths.Last(p => p.Contains("searchTerm=bob")));
        }

        [Fact]
        public async Task Members_WithNoDefaultSortFromTheServer_AreListedAndSortable()
        {
            // No default sort is given, only one available criterion in ascending order.
            using var api = new FakeWebApi()
                .Route("GET", "MembersDirectory/AvailableSortingCriterias", new { Success = true, AvailableSortingCriterias = new[] { new { Field = 1, Descending = false } } })
                .Route("GET", "MembersDirectory/AvailableFilters", new { Success = true, AvailableFilters = new object[0], DefaultSelectedFilters = new object[0] })
                .Route("GET", "MembersDirectory/FieldSettings", new { Success = true, FieldSettings = new object[0] })
                .Route("GET", "MembersDirectory", new { Success = true, PaginatedMembers = new[] { new { Item = new { Id = Guid.NewGuid(), FirstName = "Bob" } } } });
            var app = SignedIn(new CompanyParameters());

            var hub = await app.Open<MembersHubViewModel>();
            Assert.Single(hub.Members);

            var sorting = hub.SortingCriteriasViewModel;
            await sorting.ChangeSortingCriteriaCommand.ExecuteAsync(sorting.SortingCriterias[0]);
            // Choosing the only criterion marks it selected even though the server named no
            // default.
            Assert.True(sorting.SortingCriterias[0].IsSelected);
        }

        [Fact]
        public async Task Members_AnInvitationFromTheDirectoryIsSentThroughThePopup()
        {
            using var api = new FakeWebApi().Route("POST", "UserInvitations", new { Success = true, Message = "Invitation sent" });
            var app = SignedIn(new CompanyParameters());
            var hub = await app.Open<MembersHubViewModel>();

            // The command's task is kept but not awaited, since it ends only when the popup closes
            // and awaiting it here would block.
            var popupClosed = hub.ShowSendInviteCommand.ExecuteAsync();
            var popup = await app.WaitShown<SendInviteViewModel>();
            popup.Email = "lea.moreau@eltaria.test";
            await popup.SendInviteCommand.ExecuteAsync();
            await popupClosed;

            // The typed email is read back from the JSON body the invitation request sent.
            Assert.Equal("lea.moreau@eltaria.test", (string)JObject.Parse(api.Body("UserInvitations"))["Email"]);
            // The message the server returns is shown to the user as a toast.
            Assert.Contains(app.Toasts, t => t.StringMessage == "Invitation sent");
        }

        [Fact]
        public async Task Members_AnInvitationAcceptedWithNoMessage_ClosesThePopup()
        {
            // The success answer has no message, the case where the popup must still close.
            using var api = new FakeWebApi().Route("POST", "UserInvitations", new { Success = true });
            var app = SignedIn(new CompanyParameters());
            var hub = await app.Open<MembersHubViewModel>();

            var popupClosed = hub.ShowSendInviteCommand.ExecuteAsync();
            var popup = await app.WaitShown<SendInviteViewModel>();
            popup.Email = "lea.moreau@eltaria.test";
            await popup.SendInviteCommand.ExecuteAsync();

            // Racing the popup's task against a five-second delay makes a popup that never closes
            // fail the assert instead of hanging the test.
            Assert.Same(popupClosed, await Task.WhenAny(popupClosed, Task.Delay(5000)));
        }

        [Fact]
        public async Task Search_ListsThePostsFound_AndAFacetChosenTwiceIsDropped()
        {
            // One document and one "categories" facet with filter "c1" are answered for any
            // search.
            using var api = new FakeWebApi().Route("GET", "internal-content/search", new
            {
                Documents = new[] { new { Document = new { Id = Guid.NewGuid(), Title = "Annual results" } } },
                Facets = new Dictionary<string, object[]> { ["categories"] = new object[] { new { Name = "News", Filter = "c1", Count = 1 } } },
                TotalCount = 1,
            }).Route("POST", "Channels/PostChannelActivity", new { Success = true });
            var app = SignedIn(new CompanyParameters());

            var search = await app.Open<SearchViewModel, SearchViewModel.Navigation>(new SearchViewModel.Navigation { SearchTerm = "annual" });
            Assert.Single(search.PostsList);
            var news = new FacetResult("News", "c1", 1);

            // Adding the facet searches again, and the last request carries both the facet's
            // filter and the original term.
            await search.FacetsViewModel.AddFilter("categories", news);
            Assert.Contains("c1", api.Paths.Last());
            Assert.Contains("annual", api.Paths.Last());

            // Adding the same facet a second time removes it, leaving no filter selected.
            await search.FacetsViewModel.AddFilter("categories", news);
            Assert.Empty(search.FacetsViewModel.SelectedFilters);
            // The search's tracking is answered before the test ends, so it is not sent again later.
            await Until(() => api.Body("Channels/PostChannelActivity"));
        }

        [Fact]
        public async Task QuietHours_ADayToggledIsAChangeUntilSaved_AndTheSaveSendsTheWholeRange()
        {
            using var api = new FakeWebApi().Route("PUT", "QuietHours/Me", new { Success = true });
            var app = SignedIn(new CompanyParameters { AreQuietHoursEnabled = true });
            // The configuration is placed on the app before the screen opens: 22:00 to 07:00,
            // quiet on Sundays only, and changeable by the user.
            EltariaApp.Instance.UserQuietHoursConfiguration = new GetUserQuietHoursConfigurationResponse
            {
                Configuration = new UserQuietHoursConfigurationSdo
                {
                    CanUserChangeValues = true, AreQuietHoursEnabled = true,
                    QuietHoursStart = new TimeSpan(22, 0, 0), QuietHoursEnd = new TimeSpan(7, 0, 0),
                    QuietDays = new List<DayOfWeek> { DayOfWeek.Sunday },
                },
            };

            var screen = await app.Open<ChooseQuietHoursViewModel>();
            Assert.False(screen.HasConfigurationChanged);
            // Tapping Saturday adds it to the quiet days, which counts as a change until it is
            // saved.
            screen.DayClickedCommand.Execute(screen.DayInfos.Single(d => d.DayOfWeek == DayOfWeek.Saturday));
            Assert.True(screen.HasConfigurationChanged);

            await screen.SaveCommand.ExecuteAsync();
            // UpdateBody reads the Configuration wrapper the PUT body is sent in.
            var sent = JsonConvert.DeserializeObject<UpdateBody>(api.Body("QuietHours/Me")).Configuration;
            Assert.Equal((new TimeSpan(22, 0, 0), new TimeSpan(7, 0, 0)), (sent.QuietHoursStart, sent.QuietHoursEnd));
            // Both lists are sorted before comparing, so the order in which the days are sent does
            // not matter, only that Sunday and Saturday are both present.
            Assert.Equal(new[] { DayOfWeek.Sunday, DayOfWeek.Saturday }.OrderBy(d => d), sent.QuietDays.OrderBy(d => d));
            // A successful save makes the saved configuration the new baseline.
            Assert.False(screen.HasConfigurationChanged);
        }

        [Fact]
        public async Task DoNotDisturb_LoadedOn_SwitchedOffThenOnAgain_IsSavedOnAgain()
        {
            using var api = new FakeWebApi()
                .Route("GET", "QuietHours/Me", new { Success = true, Configuration = new { CanUserChangeValues = true, DoNotDisturbUntil = DateTime.UtcNow.AddHours(2) } })
                .Route("PUT", "QuietHours/Me", new { Success = true });
            var app = SignedIn(new CompanyParameters());
            var screen = await app.Open<NotificationsSettingsDNDViewModel, NotificationsSettingsDNDViewModel.Navigation>(new());
            Assert.True(screen.AreDndEnabled);

            screen.AreDndEnabled = false;
            // The counts cover every QuietHours/Me request, GET and PUT alike: the test waits for
            // three after switching off and for five after switching back on, rather than for a
            // fixed delay.
            await ViewModelHost.Until(() => api.Paths.Count(p => p.Contains("QuietHours/Me")) == 3);
            screen.AreDndEnabled = true;

            await ViewModelHost.Until(() => api.Paths.Count(p => p.Contains("QuietHours/Me")) == 5);
            // The body read back for QuietHours/Me still sets a do-not-disturb end time, so
            // switching on again was saved.
            Assert.NotNull(JsonConvert.DeserializeObject<UpdateBody>(api.Body("QuietHours/Me")).Configuration.DoNotDisturbUntil);
        }

        [Fact]
        public async Task Notifications_ListedUnread_OneOpensOnItsDetailAndIsMarkedRead()
        {
            var (read, unread) = (Guid.NewGuid(), Guid.NewGuid());
            // Builds one notification with the given id, title and unread flag, all sharing a
            // TryOpenLink click action with empty metadata.
            object Notification(Guid id, string title, bool isUnread) => new
            {
                Id = id, Title = title, IsUnread = isUnread,
                NotificationClickAction = new { ClickAction = "TryOpenLink", Metadatas = new Dictionary<string, string>() }
            };
            using var api = new FakeWebApi()
                .Route("GET", "Notifications?", new[] { Notification(unread, "Spring challenge", true), Notification(read, "Kudos", false) })
                .Route("POST", "Notifications/SetRead", new { Succeeded = true });
            var app = SignedIn(new CompanyParameters());
            // The badge client is registered only when none is present, since the container is
            // shared and a later test reuses the one already there.
            if (!Mvx.IoCProvider.CanResolve<IBadgeIconClient>())
                Mvx.IoCProvider.RegisterSingleton(DispatchProxy.Create<IBadgeIconClient, ContentViewModelTests.IdleClient>());

            var list = await app.Open<NotificationsViewModel>();
            // The notifications keep the order the server gave them.
            Assert.Equal(new[] { "Spring challenge", "Kudos" }, list.Notifications.Select(n => n.Title));
            // One unread notification in the list is enough for "mark all as read" to be offered.
            Assert.True(list.ShouldShowMarkAllASRead);

            await list.NotificationClick.ExecuteAsync(list.Notifications[0]);
            Assert.Equal("Spring challenge", (await app.WaitShown<GeneralNotificationDetailViewModel>()).Title);
            Assert.False(list.Notifications[0].IsUnread);
            // The read request's body names the unread notification's id, polled until that
            // request has arrived.
            Assert.Contains(unread.ToString(), await Until(() => api.Body("Notifications/SetRead")));
        }

        /// <summary>
        /// Reads up to 200 times, 25 ms apart, while the value is null, which is about 5000 ms,
        /// then reads once more and throws TimeoutException if the value is still null.
        /// </summary>
        private static async Task<T> Until<T>(Func<T> read) where T : class
        {
            for (var i = 0; i < 200 && read() == null; i++)
                await Task.Delay(25);
            return read() ?? throw new TimeoutException();
        }

        /// <summary>
        /// Mirrors the body sent to QuietHours/Me, whose configuration sits under a Configuration
        /// property.
        /// </summary>
        private class UpdateBody
        {
            public UserQuietHoursConfigurationSdo Configuration { get; set; }
        }
    }
}
