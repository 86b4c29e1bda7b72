using Eltaria.Mobile.Common.Configuration;
using Eltaria.Mobile.Common.Models.ToastMessaging;
using Eltaria.Mobile.Core.Services.Preferences;
using Eltaria.Mobile.Core.ViewModels.Admin.AdminContent;
using Eltaria.Mobile.Core.ViewModels.Invitations;
using Newtonsoft.Json.Linq;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.Ugc;
using Xunit;

namespace Eltaria.Tests
{
    /// <summary>
    /// Moderation and invitations through their screens, as the app's setup joins them (ViewModelHost),
    /// against the web and search APIs on this machine (FakeWebApi).
    /// </summary>
    [Collection("WebApiRoot")]
    public class AdminViewModelTests
    {
        private static readonly string Api = $"/api/{GlobalConfiguration.ApiVersion}";
        private readonly ViewModelHost _host = ViewModelHost.Start();

        // A company of its own, so cached answers of an earlier run are never read.
        public AdminViewModelTests() => PreferencesService.Instance.LastCompanyId = Guid.NewGuid();

        [Fact]
        public async Task Moderation_ListsPostsByDayNewestFirst_AndAQuickRefusalPostsItsReasonAndDropsTheEmptiedDay()
        {
            Guid monday1 = Guid.NewGuid(), monday2 = Guid.NewGuid(), sunday = Guid.NewGuid();
            static object Post(Guid id, int day, int hour) => new { document = new { Id = id, CreateAt = new DateTime(2026, 12, day, hour, 0, 0, DateTimeKind.Utc) }, score = 1 };
            using var api = new FakeWebApi()
                .Route("GET", "/search/internal-content/manage", new { totalCount = 3, documents = new[] { Post(sunday, 6, 10), Post(monday2, 7, 8), Post(monday1, 7, 9) } })
                .Route("POST", $"{Api}/Ugc/Refuse", new { Success = true });

            var moderation = await _host.Open<AdminContentViewModel, AdminContentViewModel.Navigation>(new(Guid.Empty));

            Assert.Equal(2, moderation.PostGroups.Count);
            Assert.Equal(new[] { monday1, monday2 }, moderation.PostGroups[0].Posts.Select(p => p.Post.Id));
            Assert.Equal(sunday, moderation.PostGroups[1].Posts.Single().Post.Id);
            // A group counts its header row.
            Assert.Equal(3, moderation.PostGroups[0].Count);

            await moderation.RefuseRequestCommand.ExecuteAsync(new RefuseUgcRequest { PostId = sunday, Reason = "Off topic" });

            var refusal = JObject.Parse(api.Body($"{Api}/Ugc/Refuse"));
            Assert.Equal(sunday, refusal["PostId"].ToObject<Guid>());
            Assert.Equal("Off topic", (string)refusal["Reason"]);
            Assert.Single(moderation.PostGroups);
            Assert.Contains(_host.Toasts, t => t.MessageType == ToastMessageType.Success);
        }

        [Fact]
        public async Task Invitations_SendingAnInvitePostsTheAddress_AndShowsTheServersMessage()
        {
            InvitationsHubViewModel hub;
            using (var api = new FakeWebApi()
                       .Route("GET", $"{Api}/UserInvitations", new { Success = false })
                       .Route("POST", $"{Api}/UserInvitations", new { Success = false, Message = "Already a member" }))
            {
                hub = await _host.Open<InvitationsHubViewModel>();
                await hub.SendInviteCommand.ExecuteAsync("new.colleague@example.com");
                Assert.Equal("new.colleague@example.com", (string)JObject.Parse(api.Body($"{Api}/UserInvitations"))["Email"]);
            }

            using (new FakeWebApi().Route("POST", $"{Api}/UserInvitations", new { Success = true, Message = "Invitation sent" }))
            {
                await hub.SendInviteCommand.ExecuteAsync("other@example.com");
            }

            Assert.Equal(new[] { (ToastMessageType.Error, "Already a member"), (ToastMessageType.Info, "Invitation sent") },
                _host.Toasts.Select(t => (t.MessageType, t.StringMessage)));
        }
    }
}
