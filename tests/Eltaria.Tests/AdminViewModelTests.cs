/*
 * Drives the moderation, alert, member-directory and invitation screens through ViewModelHost
 * against FakeWebApi, checking both what the screens show and the requests they send. xUnit
 * creates a new instance of the class for each test, so each test gets a freshly started host and
 * a new company id, which keeps answers cached under another company from being read. Most tests
 * open a screen, run its commands, then await the next screen with WaitShown or poll a value with
 * Until. Where a test needs answers that change between steps, it disposes one server and starts
 * another on the same port.
 */
using System.Reflection;
using Eltaria.DataObject.Post;
using Eltaria.DataObject.Post.Detail.Blocks;
using Eltaria.DataObject.User;
using Eltaria.DataObject.User.Profile;
using Eltaria.Mobile.Client;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Common.Configuration;
using Eltaria.Mobile.Common.Models.Authentication;
using Eltaria.Mobile.Common.Models.ToastMessaging;
using Eltaria.Mobile.Core.Services.Preferences;
using Eltaria.Mobile.Core.ViewModels.Admin.AdminAlerts;
using Eltaria.Mobile.Core.ViewModels.Admin.AdminContent;
using Eltaria.Mobile.Core.ViewModels.Admin.AdminMembers;
using Eltaria.Mobile.Core.ViewModels.AdminDetailViewModels;
using Eltaria.Mobile.Core.ViewModels.Dialogs;
using Eltaria.Mobile.Core.ViewModels.Edit;
using Eltaria.Mobile.Core.ViewModels.Invitations;
using Eltaria.Mobile.Core.ViewModels.SubViewModels.Pickers;
using MvvmCross;
using MvvmCross.DroidX.RecyclerView;
using Newtonsoft.Json.Linq;
using Renlaro.Eltaria.Mobile.Droid;
using Renlaro.Eltaria.Mobile.Droid.Views.Fragments;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.Ugc;
using Xunit;

namespace Eltaria.Tests
{
    /// <summary>
    /// Moderation, alerts and invitations through their screens, as the app's setup joins them (ViewModelHost),
    /// against the web and search APIs on this machine (FakeWebApi).
    /// </summary>
    [Collection("WebApiRoot")]
    public class AdminViewModelTests
    {
        /// <summary>
        /// The API's path prefix with its version; route parts built from it match only versioned
        /// web API calls.
        /// </summary>
        private static readonly string Api = $"/api/{GlobalConfiguration.ApiVersion}";
        /// <summary>
        /// A field initializer, so it runs for every test instance before the constructor.
        /// </summary>
        private readonly ViewModelHost _host = ViewModelHost.Start();

        // A company of its own, so cached answers of an earlier run are never read.
        public AdminViewModelTests() => PreferencesService.Instance.LastCompanyId = Guid.NewGuid();

        [Fact]
        public async Task Moderation_ListsPostsByDayNewestFirst_AndAQuickRefusalPostsItsReasonAndDropsTheEmptiedDay()
        {
            Guid monday1 = Guid.NewGuid(), monday2 = Guid.NewGuid(), sunday = Guid.NewGuid();
            // Builds a search hit holding an id and a UTC creation time on the given day and hour;
            // all three posts fall on one of two consecutive days.
            static object Post(Guid id, int day, int hour) => new { document = new { Id = id, CreateAt = new DateTime(2026, 12, day, hour, 0, 0, DateTimeKind.Utc) }, score = 1 };
            using var api = new FakeWebApi()
                .Route("GET", "/search/internal-content/manage", new { totalCount = 3, documents = new[] { Post(sunday, 6, 10), Post(monday2, 7, 8), Post(monday1, 7, 9) } })
                .Route("POST", $"{Api}/Ugc/Refuse", new { Success = true });

            // The two route parts never overlap, so each request meets exactly one route.
            var moderation = await _host.Open<AdminContentViewModel, AdminContentViewModel.Navigation>(new(Guid.Empty));

            Assert.Equal(2, moderation.PostGroups.Count);
            // The later day comes first, and within it the 9 o'clock post comes before the 8
            // o'clock one: both the days and the posts are newest first.
            Assert.Equal(new[] { monday1, monday2 }, moderation.PostGroups[0].Posts.Select(p => p.Post.Id));
            Assert.Equal(sunday, moderation.PostGroups[1].Posts.Single().Post.Id);
            // A group counts its header row.
            Assert.Equal(3, moderation.PostGroups[0].Count);

            // The refused post is the only one on the older day, so after this that day's group
            // must disappear.
            await moderation.RefuseRequestCommand.ExecuteAsync(new RefuseUgcRequest { PostId = sunday, Reason = "Off topic" });

            var refusal = JObject.Parse(api.Body($"{Api}/Ugc/Refuse"));
            Assert.Equal(sunday, refusal["PostId"].ToObject<Guid>());
            Assert.Equal("Off topic", (string)refusal["Reason"]);
            // Only the later day's group is left, and a Success toast must have been raised.
            Assert.Single(moderation.PostGroups);
            Assert.Contains(_host.Toasts, t => t.MessageType == ToastMessageType.Success);
        }

        [Fact]
        public async Task Moderation_APostOpened_ShowsItsTitleAndTheTextOfItsInternalContent()
        {
            var id = Guid.NewGuid();
            using var api = new FakeWebApi()
                .Route("GET", "/search/internal-content/manage", new { totalCount = 1, documents = new[] { new { document = new { Id = id, CreateAt = new DateTime(2026, 12, 7, 9, 0, 0, DateTimeKind.Utc), Title = "Bike racks", Text = "More racks", PostSocType = "V2", ChannelIds = new Guid[0] }, score = 1 } } })
                .Route("GET", $"{Api}/Posts/GetInternalContentPost?postId={id}", new { PostId = id, LongDescWithMentions = "More racks", Medias = new object[0] })
                .Route("GET", $"{Api}/Users/CreateContentInfos", new { UgcSettings = new { Normal = new { AvailableChannels = new object[0], CategoriesAllowedByChannel = new { } } } });
            // The edit screen hands the signed-in user's token to its players.
            EltariaApiSecurity.Instance.CurrentApiPayload.AuthToken = new MobileToken { AccessToken = "t", Expires = DateTime.UtcNow.AddHours(1) };
            // A signed-in profile is needed before the edit screen opens.
            EltariaApp.Instance.CurrentUserProfile = new UserProfileSdo { User = new UserSdo { Id = Guid.NewGuid() } };
            var moderation = await _host.Open<AdminContentViewModel, AdminContentViewModel.Navigation>(new(Guid.Empty));

            // Not awaited; the test waits for the edit screen to be shown, then polls until both
            // blocks have loaded.
            _ = moderation.ShowPostCommand.ExecuteAsync(moderation.PostGroups[0].Posts[0]);
            var edit = await _host.WaitShown<EditDetailViewModel>();
            // Two blocks are expected: the title, then the rich text built from the post's
            // internal content.
            await ViewModelHost.Until(() => edit.Blocks?.Count == 2);

            Assert.Equal("Bike racks", ((EltariaPostDetailTitleBlockSdo)edit.Blocks[0].Block).Title);
            Assert.Equal("More racks", ((EltariaPostDetailRichTextBlockSdo)edit.Blocks[1].Block).Text);
        }

        [Fact]
        public async Task Moderation_AQuickPollWithoutItsPoll_TakesTheAnswersTyped_AndGoesOnToPublishing()
        {
            using var api = new FakeWebApi()
                .Route("GET", $"{Api}/Users/CreateContentInfos", new { UgcSettings = new { Normal = new { AvailableChannels = new object[0], CategoriesAllowedByChannel = new { } } } });
            // A poll post with no poll details; the screen is expected to build them from what is
            // typed.
            var post = new EltariaPostSdo { Id = Guid.NewGuid(), PostSocType = PostSocTypeSdo.poll };
            var poll = await _host.Open<QuickPollAdminDetailViewModel, QuickPollAdminDetailViewModel.PostNavigation>(QuickPollAdminDetailViewModel.PostNavigation.Create(post, false));

            poll.Question = "Where should the racks go?";
            poll.Answers[0].Name = "Front yard";
            poll.Answers[1].Name = "Car park";
            // Not awaited; reaching the publishing screen is what shows that validation passed.
            _ = poll.ValidateStepCommand.ExecuteAsync();
            await _host.WaitShown<AdminContentPublishViewModel>();

            // The typed question and answers must have been written into the post object itself,
            // in the order typed.
            Assert.Equal("Where should the racks go?", post.FlashPollInfos.Question.Text);
            Assert.Equal(new[] { "Front yard", "Car park" }, post.FlashPollInfos.Question.AnswerList.Select(a => a.Text));
            Assert.DoesNotContain(_host.Toasts, t => t.MessageType == ToastMessageType.Error);
        }

        [Fact]
        public async Task Alerts_ScrolledToTheirEnd_LoadTheNextPageOnce()
        {
            // An alert item carrying a Delete action and a fresh id.
            static object Alert() => new { Actions = new[] { "Delete" }, Item = new { Id = Guid.NewGuid() } };
            using var api = new FakeWebApi()
                .Route("GET", "GlobalNotifications?page=2", new { Success = true, PaginatedList = new[] { Alert() }, PagingInfos = new { HasPaging = true, NextPage = 0 } })
                .Route("GET", "GlobalNotifications?page=1", new { Success = true, PaginatedList = Enumerable.Range(0, 5).Select(_ => Alert()), PagingInfos = new { HasPaging = true, NextPage = 2 } });
            var root = RootScreensTests.ShownRoot();
            await Mvx.IoCProvider.Resolve<MvvmCross.Navigation.IMvxNavigationService>().Navigate<AlertsViewModel>();
            var screen = root.SupportFragmentManager.Fragments.OfType<AlertsFragment>().Single();
            // Waited on so that page 1's 5 alerts are in place before the list is scrolled.
            await screen.ViewModel.InitializeTask;

            // The list as its layout binds it, scrolled to its end twice: the screen's listener asks once.
            var list = screen.View.FindViewById<MvxRecyclerView>(Resource.Id.alert_item_list);
            // Set by hand to what the layout binds, so scrolling this view drives the fragment's
            // own listener.
            list.ItemsSource = screen.ViewModel.Alerts;
            list.ScrollToEnd();
            // 6 means page 2 has arrived; only then does the second scroll test that no request
            // repeats.
            await ViewModelHost.Until(() => screen.ViewModel.Alerts.Count == 6);
            list.ScrollToEnd();
            // Exactly one request for page 2 after two scrolls to the end.
            Assert.Single(api.Paths, p => p.Contains("page=2"));
        }

        [Fact]
        public async Task AlertCreation_AnEndPickedAtMidnight_IsKept()
        {
            // No routes: every request the screen makes gets a 404.
            using var api = new FakeWebApi();
            var create = await _host.Open<CreateAlertViewModel, CreateAlertViewModel.Navigation>(new(typeof(AlertsViewModel)));

            _ = create.ShowEndDateTimePickerCommand.ExecuteAsync();
            var datePicker = await _host.WaitShown<NewDatePickerViewModel>();
            datePicker.Date = new DateTime(2026, 12, 21);
            await datePicker.ConfirmCommand.ExecuteAsync();
            var timePicker = await _host.WaitShown<NewTimePickerViewModel>();
            // Midnight, a time of zero, is the case under test: the end must keep that exact date
            // at 00:00.
            timePicker.Time = TimeSpan.Zero;
            await timePicker.ConfirmCommand.ExecuteAsync();

            await ViewModelHost.Until(() => create.EndDate == new DateTime(2026, 12, 21));
        }

        [Fact]
        public async Task AdminMembers_AToggleAfterARestart_AlsoDropsTheListsCachedBeforeIt()
        {
            EltariaApp.Instance.CurrentUserProfile = new UserProfileSdo { User = new UserSdo { Id = Guid.NewGuid() } };
            var carla = Guid.NewGuid();
            // Each call builds a new server whose one member, Carla Rossi, has the given disabled
            // flag. The "AdminMembersDirectory?" part matches only the list call with its query,
            // never the filters or sorting calls.
            FakeWebApi Server(bool disabled) => new FakeWebApi()
                .Route("GET", "AdminMembersDirectory/AvailableFilters", new { Success = true, AvailableFilters = new object[0], DefaultSelectedFilters = new object[0] })
                .Route("GET", "AdminMembersDirectory/AvailableSortingCriterias", new { Success = true, DefaultSelectedSortingCriteria = new { Field = 1 } })
                .Route("POST", "/ToggleUserActivation", new { Success = true })
                .Route("GET", "AdminMembersDirectory?", new { Success = true, PaginatedMembers = new[] { new { Actions = new[] { "Deactivate" }, Item = new { Type = "Admin", Id = carla, Lastname = "Rossi", IsDisabled = disabled } } } });
            using (Server(disabled: false))
            {
                // This first search fetches the member list before the restart below.
                await (await _host.Open<AdminMembersHubViewModel>()).SearchCommand.ExecuteAsync("rossi");
            }

            // The app starts again: a new directory service, with no key recorded.
            typeof(AdminMembersHubViewModel).Assembly.GetType("Eltaria.Mobile.Core.Services.Members.AdminMembersDirectoryService")
                .GetField("_instance", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
            // Declared outside the blocks so the last search runs on the same screen that did the
            // toggle.
            AdminMembersHubViewModel hub;
            using (Server(disabled: false))
            {
                hub = await _host.Open<AdminMembersHubViewModel>();
                // Not awaited yet: the toggle first shows a confirmation screen, which is
                // confirmed before the toggle is awaited.
                var toggle = hub.Members[0].ToggleUserActivationCommand.ExecuteAsync();
                await (await _host.WaitShown<GenericConfirmRemoveViewModel>()).ConfirmCommand.ExecuteAsync();
                await toggle;
            }

            using (Server(disabled: true))
            {
                // The server now reports Carla as disabled; the assertion passes only if this
                // search reaches the server instead of reading a list cached before the toggle.
                await hub.SearchCommand.ExecuteAsync("rossi");
            }

            Assert.True(hub.Members.Single().IsDisabled);
        }

        [Fact]
        public async Task Invitations_SendingAnInvitePostsTheAddress_AndShowsTheServersMessage()
        {
            InvitationsHubViewModel hub;
            // The list call fails, and the invite call fails with a server message that the first
            // toast must carry.
            using (var api = new FakeWebApi()
                       .Route("GET", $"{Api}/UserInvitations", new { Success = false })
                       .Route("POST", $"{Api}/UserInvitations", new { Success = false, Message = "Already a member" }))
            {
                hub = await _host.Open<InvitationsHubViewModel>();
                await hub.SendInviteCommand.ExecuteAsync("new.colleague@example.com");
                // The request body's Email field must hold the address passed to the command.
                Assert.Equal("new.colleague@example.com", (string)JObject.Parse(api.Body($"{Api}/UserInvitations"))["Email"]);
            }

            // A new server on the same port answers the second invite with success.
            using (new FakeWebApi().Route("POST", $"{Api}/UserInvitations", new { Success = true, Message = "Invitation sent" }))
            {
                await hub.SendInviteCommand.ExecuteAsync("other@example.com");
            }

            // The whole toast list is compared in order, so the screen must raise exactly these
            // two: the server's messages with Error, then Info.
            Assert.Equal(new[] { (ToastMessageType.Error, "Already a member"), (ToastMessageType.Info, "Invitation sent") },
                _host.Toasts.Select(t => (t.MessageType, t.StringMessage)));
        }
    }
}
