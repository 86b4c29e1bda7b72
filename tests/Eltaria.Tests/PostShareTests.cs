/*
 * Drives the share and publishing screens end to end inside the view model host. Each test opens a
 * screen through _host or NavigationService and sets routes on a FakeWebApi that records request
 * paths and bodies. It then acts through the screen's commands and checks the recorded paths, the
 * view models' state, or the ShareMessage instances caught on the app's messenger. The constructor
 * swaps the shared app's company, parameters and profile for test values, and Dispose puts back
 * the originals kept in _app. Several calls stay unawaited because they finish only after a later
 * screen is shown or closed; the test waits for that screen with WaitShown and awaits the call
 * afterwards.
 */
using Android.Provider;
using Android.Content;
using Eltaria.DataObject.Cognitive;
using Eltaria.DataObject.CompanyPage;
using Eltaria.DataObject.MicrosoftTeams;
using Eltaria.DataObject.MicrosoftTeams.Enums;
using Eltaria.DataObject.Post;
using Eltaria.DataObject.Post.Share;
using Eltaria.DataObject.Post.Share.ShareOption;
using Eltaria.DataObject.ShareCMS;
using Eltaria.DataObject.Social.SocialNetwork;
using Eltaria.DataObject.SocialNetwork;
using Eltaria.DataObject.SocialNetwork.Comment;
using Eltaria.DataObject.User.Profile;
using Eltaria.DataObject.WebAPI.ApiRequests.ExternalComments;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Common.Configuration;
using Eltaria.Mobile.Core.Extensions;
using Eltaria.Mobile.Core.Messenging;
using Eltaria.Mobile.Core.Messenging.Loader;
using Eltaria.Mobile.Core.MessageBus.Messages.SocialActions;
using Eltaria.DataObject.User;
using Eltaria.DataObject.WebAPI.ApiResponses.User.Content;
using Eltaria.Mobile.Core.CrossPlugins;
using Eltaria.Mobile.Core.CrossPlugins.Image;
using Eltaria.Mobile.Core.CrossPlugins.Upload;
using Eltaria.Mobile.Core.Services.ExternalComment;
using Eltaria.Mobile.Core.Services.Navigation;
using Eltaria.Mobile.Core.Services.Posts;
using Eltaria.Mobile.Core.Services.Preferences;
using Eltaria.Mobile.Core.ViewModels.Home.MoblockViewModels;
using Eltaria.Mobile.Core.ViewModels.Newsfeed;
using Eltaria.Mobile.Core.ViewModels.PostDetailViewers;
using Eltaria.Mobile.Core.ViewModels.PostDetailViewModels.PostV2;
using Eltaria.Mobile.Core.ViewModels.Share.CMS;
using Eltaria.Mobile.Core.ViewModels.Share.ExternalComment;
using Eltaria.Mobile.Core.ViewModels.Share.GeneralCase;
using Eltaria.Mobile.Core.ViewModels.Share.ShareAI;
using Eltaria.Mobile.Core.ViewModels.Share.SubViewModels;
using Eltaria.Mobile.Core.ViewModels.Share.Teams;
using Eltaria.Mobile.Core.ViewModels.SubViewModels.Pickers;
using Eltaria.Mobile.Core.ViewModels.Bookmarks;
using Eltaria.Mobile.Core.ViewModels.Ugc;
using Eltaria.Mobile.Core.ViewModels.UserPublishing;
using Eltaria.Mobile.Core.ViewModels.UserPublishing.Details;
using MvvmCross;
using MvvmCross.Platforms.Android;
using MvvmCross.Views;
using Renlaro.Eltaria.Mobile.Droid;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Newtonsoft.Json;
using Renlaro.Eltaria.Mobile.Droid.CrossImplementations.ImageGallery;
using Renlaro.Eltaria.Mobile.Droid.CrossImplementations.Share;
using Renlaro.Eltaria.Mobile.Droid.CrossImplementations.Upload;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.Enums;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.Companies;
using Xunit;
using static Eltaria.Tests.ViewModelHost;

namespace Eltaria.Tests
{
    /// <summary>
    /// A post's detail and its share to other networks (the chooser, the pickers of a schedule,
    /// Teams, a website, comments on LinkedIn), and publishing on a company's Facebook page, through
    /// their screens, as the app's setup joins them (ViewModelHost), against the web API on this
    /// machine (FakeWebApi).
    /// </summary>
    [Collection("WebApiRoot")]
    public class PostShareTests : IDisposable
    {
        /// <summary>
        /// The versioned API prefix, used to look up a request body by its full path.
        /// </summary>
        private static readonly string Api = $"/api/{GlobalConfiguration.ApiVersion}";
        /// <summary>
        /// xUnit makes a new instance for each test, so a host is started for every test.
        /// </summary>
        private readonly ViewModelHost _host = ViewModelHost.Start();
        /// <summary>
        /// Field initializers run before the constructor body, so these are the values from before
        /// the swap, and Dispose restores them.
        /// </summary>
        private readonly (Company, CompanyParameters, UserProfileSdo, UserSocialConnectionsStatusSdo) _app =
            (EltariaApp.Instance.CurrentCompany, EltariaApp.Instance.CurrentCompanyParameters, EltariaApp.Instance.CurrentUserProfile, EltariaApp.Instance.UserSocialConnectionsStatus);

        public PostShareTests()
        {
            // A new company id each time, kept in preferences next to the company set below.
            PreferencesService.Instance.LastCompanyId = Guid.NewGuid();
            EltariaApp.Instance.CurrentCompany = new Company { Id = Guid.NewGuid(), Permalink = "acme", CompanySettings = Array.Empty<CompanySetting>() };
            // Sharing to a website and scheduling up to 30 days ahead are on for the share screens
            // below.
            EltariaApp.Instance.CurrentCompanyParameters = new CompanyParameters { IsShareToCMSEnabled = true, IsSchedulingEnabled = true, SchedulingMaxDays = 30 };
            EltariaApp.Instance.CurrentUserProfile = new UserProfileSdo { User = new UserSdo { Id = Guid.NewGuid() } };
        }

        [Fact]
        public async Task PostDetail_OfAUserPost_OpensTheDetailScreen()
        {
            var post = new EltariaPostSdo { Id = Guid.NewGuid(), Title = "Our hackathon", PostSocType = PostSocTypeSdo.usc };
            using var api = new FakeWebApi().Route("POST", "Actions/Click", new { Success = true });

            // Not awaited: the detail screen being shown is the signal, followed by the click
            // action it posts.
            _ = PostDetailService.Instance.ShowDetail(PostDetailNavigation.Create(new PostMoblockViewModel(post, null, typeof(NewsfeedViewModel)), new BookmarkViewModel(post)), _ => { }, false, CancellationToken.None);

            Assert.Equal(post.Id, (await _host.WaitShown<PostDetailV2ViewModel>()).ThePostMoblock.Post.Id);
            // The click action can land after the screen shows, so the test waits for its path.
            await Until(() => api.Paths.Any(p => p.Contains("Actions/Click")));
        }

        [Fact]
        public async Task SharePickers_HandThePickedDateAndTime_ToTheShareScreen()
        {
            var screen = new SchedulingScreen();
            var client = new ShareNavigationClient();

            // Each picker is confirmed before the next one is shown, so the date is handed over
            // first and the time second.
            client.ShowDatePicker(screen, DateTime.Today);
            var datePicker = await _host.WaitShown<NewDatePickerViewModel>();
            datePicker.Date = new DateTime(2026, 12, 20);
            await datePicker.ConfirmCommand.ExecuteAsync();
            client.ShowTimePicker(screen, TimeSpan.Zero);
            var timePicker = await _host.WaitShown<NewTimePickerViewModel>();
            timePicker.Time = new TimeSpan(10, 0, 0);
            await timePicker.ConfirmCommand.ExecuteAsync();

            // Waiting on the time, the last value handed over, also covers the date.
            await Until(() => screen.Time == new TimeSpan(10, 0, 0));
            Assert.Equal(new DateTime(2026, 12, 20), screen.Date);
        }

        [Fact]
        public async Task ShareToTeams_OpensOnTheRecentChats()
        {
            var post = SharedPost();
            // One recent chat comes back, so the list settles at one target.
            using var api = new FakeWebApi().Route("GET", "SocialNetwork/teams/recent-chats/search",
                new { Success = true, Targets = new[] { new { Id = "chat-1", Name = "Bob", ShareType = "Users" } } });

            var teams = await _host.Open<ShareTeamsViewModel, ShareTeamsViewModel.Navigation>(new(JsonConvert.SerializeObject(post),
                JsonConvert.SerializeObject(new MobileShareDetailSdo()), null, SocialNetworkNameSdo.teams, typeof(NewsfeedViewModel), null));

            await Until(() => teams.Targets.Count == 1);
            Assert.Equal("Bob", teams.Targets[0].Name);
        }

        [Fact]
        public async Task ShareToTeams_OpenedAgainAfterClosing_ReadsItsRecentChatsAndChannelsFromTheServer()
        {
            var post = SharedPost();
            // Page two's route is set ahead of the first-page search. The first answer carries
            // NextPageToken page2, so LoadNextDatasCommand asks for it.
            using var api = new FakeWebApi()
                .Route("GET", "nextPageToken=page2", new { Success = true, Targets = new[] { new { Id = "chat-2", Name = "Carol", ShareType = "Users" } } })
                .Route("GET", "SocialNetwork/teams/recent-chats/search", new { Success = true, Targets = new[] { new { Id = "chat-1", Name = "Bob", ShareType = "Users" } }, NextPageToken = "page2" })
                .Route("GET", "SocialNetwork/teams/team-1/channels", new { Success = true, Targets = new[] { new { Id = "channel-1", Name = "General", ShareType = "Channel" } } });

            // Each of the two openings makes 2 recent-chat calls and 1 channel call, 4 and 2 in
            // all, which shows the second opening reads again from the server.
            for (var opened = 0; opened < 2; opened++)
            {
                var teams = await _host.Open<ShareTeamsViewModel, ShareTeamsViewModel.Navigation>(new(JsonConvert.SerializeObject(post),
                    JsonConvert.SerializeObject(new MobileShareDetailSdo()), null, SocialNetworkNameSdo.teams, typeof(NewsfeedViewModel), null));
                await Until(() => teams.Targets.Count == 1);
                await teams.LoadNextDatasCommand.ExecuteAsync();
                await teams.GetShareTeamsChannelCommand.ExecuteAsync("team-1");
                await teams.Close();
            }

            Assert.Equal((4, 2), (api.Paths.Count(p => p.Contains("recent-chats")), api.Paths.Count(p => p.Contains("team-1/channels"))));
        }

        [Fact]
        public async Task ShareToTeams_AnotherTeamPicked_DropsTheChannelOfTheFirstTeam()
        {
            var post = SharedPost();
            using var api = new FakeWebApi().Route("GET", "SocialNetwork/teams/teams",
                new { Success = true, Teams = new[] { new { Id = "team-1", Name = "Sales" }, new { Id = "team-2", Name = "Support" } } });
            var teams = await _host.Open<ShareTeamsViewModel, ShareTeamsViewModel.Navigation>(new(JsonConvert.SerializeObject(post),
                JsonConvert.SerializeObject(new MobileShareDetailSdo()), null, SocialNetworkNameSdo.teams, typeof(NewsfeedViewModel), null));
            // Teams are loaded first so that SelectedTeam takes one of the loaded items.
            await teams.GetTeamsCommand.ExecuteAsync();
            teams.SelectedTeam = teams.Teams.Single(t => t.Id == "team-1");
            teams.SelectedChannel = new MicrosoftTeamsShareTargetSdo("channel-1", "General", MicrosoftTeamsShareType.Channel);

            // Switching to the second team drops the channel picked for the first, and with no
            // channel the share button is off.
            teams.SelectedTeam = teams.Teams.Single(t => t.Id == "team-2");

            Assert.Null(teams.SelectedChannel);
            Assert.False(teams.IsShareButtonEnabled);
        }

        [Fact]
        public async Task LinkedInReplies_BeyondTheFirstPage_AreLoadedOnScroll()
        {
            var postId = Guid.NewGuid();
            var reply = new { Id = "r", Text = "Agreed", CreatedDateTime = DateTime.UtcNow };
            // The first page gives two replies with a total of 3 and NextPage 2. Page two gives
            // one more with NextPage 0.
            using var api = new FakeWebApi()
                .Route("GET", "page=2", new { Success = true, Comments = new[] { reply }, PagingInfos = new { Total = 3, NextPage = 0 } })
                .Route("GET", "SubComments", new { Success = true, Comments = new[] { reply, reply }, PagingInfos = new { Total = 3, NextPage = 2 } });
            var details = await _host.Open<ExternalCommentDetailsViewModel, ExternalCommentDetailsViewModel.Navigation>(new(postId, null,
                new ExternalCommentItemViewModel(new ExternalCommentSdo { Id = "c-1", Key = "k-1", Text = "Great launch" }, null)));
            // SubComments is null until it is loaded, hence the null-conditional; it holds 3 items
            // before the next page is asked for.
            await Until(() => details.SubComments?.Count == 3);

            await details.LoadNextCommand.ExecuteAsync();

            // The explicit load adds one item, giving 4.
            Assert.Equal(4, details.SubComments.Count);
        }

        [Fact]
        public async Task ScheduledShare_KeepsItsDeleteItem_WhileTheCommentIsEdited()
        {
            // This test needs the real fragment and its menu, so it navigates on the shown root
            // rather than through _host.
            var root = RootScreensTests.ShownRoot();
            var post = SharedPost();
            // A single schedule three days ahead on a named account makes this a scheduled share.
            var details = new MobileShareDetailSdo { ShareableMedias = new(), Schedules = new() { new ShareDetailSchedulingInfosSdo { SchedulingDate = DateTime.UtcNow.AddDays(3), TargettedAccount = "myAccount" } } };
            using var api = new FakeWebApi();
            await NavigationService.Instance.Navigate<CustomizeShareViewModel, CustomizeShareViewModel.Navigation>(new CustomizeShareViewModel.Navigation(JsonConvert.SerializeObject(post),
                JsonConvert.SerializeObject(details), null, SocialNetworkNameSdo.linkedin, false, false, typeof(NewsfeedViewModel), null));
            // The view model is taken from the fragment the navigation added.
            var share = root.SupportFragmentManager.Fragments.OfType<IMvxView>().Select(v => v.ViewModel).OfType<CustomizeShareViewModel>().Single();
            // The delete item, as the screen's start shows it for a scheduled share.
            root.FormatEltariaMenu(new EltariaActionBarBuilder().ShowShareDeleteButton(true).Build());

            share.Comment = "See you there";

            // Editing the comment leaves the delete item visible.
            Assert.True(root.TopBarMenu.FindItem(Resource.Id.menuItem_ShareOrDelete).IsVisible);
        }

        [Fact]
        public async Task ScheduledShareWithoutPictures_SavedWithANewComment_IsSent()
        {
            var post = SharedPost();
            // A multiple-media option with no media and one schedule, so saving sends the text
            // alone.
            var details = new MobileShareDetailSdo { ShareableMedias = new(), AvailableOptions = new() { new ShareMultipleMediasShareOptionSdo { ShareableMedias = new(), MediasDisplayModes = new() } },
                Schedules = new() { new ShareDetailSchedulingInfosSdo { SchedulingDate = DateTime.UtcNow.AddDays(3), TargettedAccount = "myAccount" } } };
            var shares = new List<ShareMessage>();
            // The messenger may call back off the test's thread, so the list is locked. Disposing
            // the token ends the subscription.
            using var token = EltariaMvxMessenger.Instance.Subscribe<ShareMessage>(m => { lock (shares) { shares.Add(m); } });
            using var api = new FakeWebApi();
            var share = await _host.Open<CustomizeShareViewModel, CustomizeShareViewModel.Navigation>(new(JsonConvert.SerializeObject(post),
                JsonConvert.SerializeObject(details), null, SocialNetworkNameSdo.linkedin, false, false, typeof(NewsfeedViewModel), null));
            share.Comment = "Moved to the afternoon";

            // Saving publishes exactly one ShareMessage, and it carries the edited comment.
            await share.SaveCommand.ExecuteAsync();

            Assert.Equal("Moved to the afternoon", Assert.Single(shares).FormatedMessage);
        }

        [Fact]
        public async Task SharedPictures_WithNoDisplayModeSelected_AreSentAsACarousel()
        {
            var post = SharedPost();
            var pictures = new List<ShareableMediaSdo> { new ShareableMediaSdo { Short = "team-photo" } };
            // LinkedIn's only display mode is IMAGE with false as its last argument, yet the
            // message goes out as CAROUSEL.
            var details = new MobileShareDetailSdo { ShareableMedias = new(), AvailableOptions = new() { new ShareMultipleMediasShareOptionSdo { ShareableMedias = pictures,
                MediasDisplayModes = new() { new MediasDisplayModeEntrySdo(SocialNetworkNameSdo.linkedin, MediasDisplayModeSdo.IMAGE, false) } } } };
            var shares = new List<ShareMessage>();
            using var token = EltariaMvxMessenger.Instance.Subscribe<ShareMessage>(m => { lock (shares) { shares.Add(m); } });
            using var api = new FakeWebApi();
            // The same pictures reach the screen as upload view models through medias.
            var share = await _host.Open<CustomizeShareViewModel, CustomizeShareViewModel.Navigation>(new(JsonConvert.SerializeObject(post),
                JsonConvert.SerializeObject(details), null, SocialNetworkNameSdo.linkedin, false, false, typeof(NewsfeedViewModel), null, medias: pictures.ToUploadImageViewModels().ToList()));

            await share.PostCommand.ExecuteAsync();

            var sent = Assert.Single(shares);
            Assert.Equal(("team-photo", MediasDisplayModeSdo.CAROUSEL), (Assert.Single(sent.Medias).Short, sent.MediasDisplayMode));
        }

        [Fact]
        public async Task ShareAI_WithNoDraftGenerated_ClosesOnUse()
        {
            var tone = Guid.NewGuid();
            // Generation answers without success, so there is no draft when the content is used.
            using var api = new FakeWebApi()
                .Route("GET", "OpenAI/UserAiPreferences", new { Success = true, Languages = new[] { new { CultureName = "en", Label = "English" } }, DefaulLanguage = "en",
                    AllTone = new[] { new { TonePromptId = tone, TonePromptName = "Friendly" } }, DefaulToneId = tone })
                .Route("GET", "OpenAI/ShareGeneratedContentV2", new { Success = false });
            // The navigation yields GeneratedContentInfosSdo when the screen closes, so closing is
            // awaited only after UseContentCommand.
            var closing = NavigationService.Instance.Navigate<ShareAIContentDetailViewModel, ShareAIContentDetailViewModel.Navigation, GeneratedContentInfosSdo>(
                new(SocialNetworkNameSdo.linkedin, SharedPost()));
            var ai = await _host.WaitShown<ShareAIContentDetailViewModel>();

            // Using content with no draft closes the screen with an empty text list.
            await ai.UseContentCommand.ExecuteAsync();

            Assert.Empty((await closing).TextList);
        }

        [Fact]
        public async Task ShareAI_ARegenerationAnsweredWithAMessage_UsesTheDraftShown()
        {
            var (friendly, formal) = (Guid.NewGuid(), Guid.NewGuid());
            // The route keyed on the formal tone's id answers with a message and no text. The
            // general generation route, set after it, gives the draft.
            using var api = new FakeWebApi()
                .Route("GET", "OpenAI/UserAiPreferences", new { Success = true, Languages = new[] { new { CultureName = "en", Label = "English" } }, DefaulLanguage = "en",
                    AllTone = new[] { new { TonePromptId = friendly, TonePromptName = "Friendly" }, new { TonePromptId = formal, TonePromptName = "Formal" } }, DefaulToneId = friendly })
                .Route("GET", $"tonePromptTypeId={formal}", new { Success = true, GeneratedContent = new { MessageToNoty = "Try again later" } })
                .Route("GET", "OpenAI/ShareGeneratedContentV2", new { Success = true, GeneratedContent = new { TextList = new[] { "Join us on Friday" } } })
                .Route("POST", "OpenAI/ClosePopinStats", new { Success = true });
            var closing = NavigationService.Instance.Navigate<ShareAIContentDetailViewModel, ShareAIContentDetailViewModel.Navigation, GeneratedContentInfosSdo>(
                new(SocialNetworkNameSdo.linkedin, SharedPost()));
            var ai = await _host.WaitShown<ShareAIContentDetailViewModel>();
            // Switching to the formal tone makes the regeneration get the message answer.
            ai.DefaultToneId = formal;
            await ai.RegenerateContentCommand.ExecuteAsync();

            // What comes back is the draft shown before the regeneration.
            await ai.UseContentCommand.ExecuteAsync();

            Assert.Equal("Join us on Friday", Assert.Single((await closing).TextList));
            // The screen also posts popup stats on closing, and the test waits for that request.
            await Until(() => api.Paths.Any(p => p.Contains("ClosePopinStats")));
        }

        [Fact]
        public async Task ShareAI_WithNoRegenerationLimit_KeepsItsParametersEditable()
        {
            // 0 is set on the parameters this test's constructor made, so Dispose discards it
            // along with them.
            EltariaApp.Instance.CurrentCompanyParameters.MaximumAIGeneratedContentForPopinSession = 0;
            var tone = Guid.NewGuid();
            using var api = new FakeWebApi()
                .Route("GET", "OpenAI/UserAiPreferences", new { Success = true, Languages = new[] { new { CultureName = "en", Label = "English" } }, DefaulLanguage = "en",
                    AllTone = new[] { new { TonePromptId = tone, TonePromptName = "Friendly" } }, DefaulToneId = tone })
                .Route("GET", "OpenAI/ShareGeneratedContentV2", new { Success = true, GeneratedContent = new { TextList = new[] { "Join us on Friday" } } });

            _ = NavigationService.Instance.Navigate<ShareAIContentDetailViewModel, ShareAIContentDetailViewModel.Navigation, GeneratedContentInfosSdo>(
                new(SocialNetworkNameSdo.linkedin, SharedPost()));
            var ai = await _host.WaitShown<ShareAIContentDetailViewModel>();

            // With no limit, the tone and language stay editable after the first draft.
            Assert.True(ai.ShouldEnableEditParameters);
        }

        [Fact]
        public async Task ShareToAWebsite_IsSentToTheCmsNetwork()
        {
            var post = SharedPost();
            // One website, turned into the view models the screen lists.
            var sites = new[] { new FrontShareCmsSdo { ScsId = Guid.NewGuid(), Name = "Company website" } }.ToViewModels().ToList();
            var shares = new List<ShareMessage>();
            using var token = EltariaMvxMessenger.Instance.Subscribe<ShareMessage>(m => { lock (shares) { shares.Add(m); } });
            using var api = new FakeWebApi();
            var cms = await _host.Open<ShareToCmsViewModel, ShareToCmsViewModel.Navigation>(new(sites, new MobileShareDetailSdo { ShareableMedias = new() },
                new PrevisuDataSdo { Title = "Launch", Description = "Our new site" }, post, null, typeof(NewsfeedViewModel), null));

            await cms.PostCommand.ExecuteAsync();

            var share = Assert.Single(shares);
            // The share targets the CMS network, gives the site's id as its company page, and
            // carries the preview's title.
            Assert.Equal((SocialNetworkNameSdo.cms, sites[0].Id.ToString(), "Launch"), (share.TargetNetworkType, share.CompanyPage, share.CMSCustomTitle));
        }

        [Fact]
        public async Task ShareChooser_ALinkedInCommentOnceConnected_OpensThePostsCommentsThere()
        {
            // Set on the shared app and put back by Dispose.
            EltariaApp.Instance.UserSocialConnectionsStatus = new UserSocialConnectionsStatusSdo { IsLinkedInConnected = true };
            // LinkedIn share and comment buttons, both in the OFF state.
            var post = new EltariaPostSdo
            {
                Id = Guid.NewGuid(), WallIsScheduledOn = new(),
                WallAvailableActions = new[]
                {
                    new SocialPostButtonSdo(SocialNetworkNameSdo.linkedin, SocialButtonTypeSdo.Share, SocialButtonStateSdo.OFF, null, null, false),
                    new SocialPostButtonSdo(SocialNetworkNameSdo.linkedin, SocialButtonTypeSdo.Comment, SocialButtonStateSdo.OFF, null, null, false)
                }
            };
            using var api = new FakeWebApi().Route("GET", "Posts/ShareDetail", new { Success = true, ShareData = new { Type = "Mobile" } });
            var chooser = await _host.Open<SocialNetworkChooserViewModel, SocialNetworkChooserViewModel.Navigation>(new(post, typeof(NewsfeedViewModel), null));
            // The chooser fills its other buttons once the share detail call is answered.
            await Until(() => chooser.OtherShareButtons?.Count == 2);

            // Clicking the comment button opens the external comments screen that WaitShown
            // awaits.
            await chooser.NetworkClickedCommand.ExecuteAsync(chooser.OtherShareButtons.Single(b => b.Type == SocialButtonTypeSdo.Comment));

            await _host.WaitShown<ExternalCommentsViewModel>();
        }

        [Fact]
        public async Task FacebookFromTheContentChooser_SharedNow_IsSentToThePickedCompanyPage()
        {
            EltariaApp.Instance.UserSocialConnectionsStatus = new UserSocialConnectionsStatusSdo { IsFacebookConnected = true };
            // Two Facebook company pages, and the test picks the second.
            EltariaApp.Instance.CurrentUserProfile.CompanyPages = new() { ["facebook"] = new()
            {
                new CompanyPageLightSdo { Id = "page-1", AccountType = UserAccountTypeSdo.CompanyPage },
                new CompanyPageLightSdo { Id = "page-2", AccountType = UserAccountTypeSdo.CompanyPage }
            } };
            // The chooser's screens resolve an image gallery client from the IoC container.
            Mvx.IoCProvider.RegisterSingleton<IImageGalleryClient>(new ImageGalleryClient());
            using var api = new FakeWebApi().Route("POST", "UserPublishing", new { Success = true });
            var chooser = await _host.Open<UgcChooserViewModel, UgcChooserViewModel.Navigation>(new(new CreateContentInfosSdo { DisplayFacebook = true }));

            // With only Facebook offered there is a single choice, and clicking it opens the
            // publishing screen.
            chooser.NetworkChoices.Single().ClickCommand.Execute(null);
            var facebook = await _host.WaitShown<FacebookPublishingViewModel>();
            // Index 1 picks page-2.
            facebook.SetFacebookUserPageCommand.Execute(facebook.FacebookPages[1]);
            facebook.Comment = "Our new office opens Monday";
            // Not awaited: the command waits on the next-steps screen, where sharing now lets it
            // finish.
            _ = facebook.ShowNextStepsCommand.ExecuteAsync();
            await (await _host.WaitShown<UserPublishingNextStepsViewModel>()).ShareNowCommand.ExecuteAsync();

            // DidSubmit turns true after the post, and the body is then read back by its full
            // path.
            await Until(() => facebook.DidSubmit);
            var sent = JsonConvert.DeserializeObject<Dictionary<string, object>>(api.Body($"{Api}/UserPublishing"));
            // The server received the comment and the picked page's id.
            Assert.Equal(("Our new office opens Monday", "page-2"), ((string)sent["Comment"], (string)sent["TargetUserAccount"]));
        }

        [Fact]
        public async Task FacebookPictures_AfterARefusedUpload_AreKept_AndARefusedFinalizationEndsTheBusyState()
        {
            // The device holds two pictures; the gallery's picks hand their content addresses.
            var device = ContextWrapper.DataDirectory;
            // A new data directory under the temp path keeps this test's files apart, and finally
            // puts the old one back.
            ContextWrapper.DataDirectory = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            // External storage's DCIM folder gets two files, which the media store then lists.
            var dcim = Directory.CreateDirectory(Path.Combine(Android.OS.Environment.ExternalStorageDirectory.AbsolutePath, "DCIM")).FullName;
            foreach (var name in new[] { "refused.png", "office.png" }) File.WriteAllText(Path.Combine(dcim, name), "picture bytes");
            var pictures = new Dictionary<string, MediaInfos>();
            // Each row gives an id for a content URI, keyed by display name so that each pick
            // below names its file.
            var media = new Android.App.Application().ContentResolver.Query(MediaStore.Files.GetContentUri("external"), new[] { MediaStore.IMediaColumns.Id, MediaStore.IMediaColumns.DisplayName }, null, null, null);
            while (media.MoveToNext())
                pictures[media.GetString(1)] = new MediaInfos { OpenableData = ContentUris.WithAppendedId(MediaStore.Files.GetContentUri("external"), media.GetLong(0)), Filename = media.GetString(1), Extension = ".png", MediaType = MediaCenterType.picture };
            // Registered for the Android upload and gallery code these steps run.
            Mvx.IoCProvider.RegisterSingleton<IMvxAndroidGlobals>(new UgcScreensTests.Globals());
            Mvx.IoCProvider.RegisterSingleton<UploadClient>(new AndroidUploadClient());
            Mvx.IoCProvider.RegisterSingleton<IImageGalleryClient>(new ImageGalleryClient());
            // A single Facebook page.
            EltariaApp.Instance.CurrentUserProfile.CompanyPages = new() { ["facebook"] = new() { new CompanyPageLightSdo { Id = "page-1", AccountType = UserAccountTypeSdo.CompanyPage } } };
            var busy = new List<bool>();
            try
            {
                var facebook = await _host.Open<FacebookPublishingViewModel, FacebookPublishingViewModel.Navigation>(new(false, Guid.Empty));
                // Only the busy changes sent by this screen are kept, in order, under a lock.
                using var token = EltariaMvxMessenger.Instance.Subscribe<ChangeIsBusyMessage>(m => { if (m.Sender == facebook) lock (busy) busy.Add(m.IsBusy); });
                // The server refuses the first picture's upload, then takes the second's and refuses its finalization.
                using (new FakeWebApi().Route("GET", "/Media/GetNewUploadInfos", new { Success = false }))
                {
                    XService.Instance.ImageGalleryClient.RaiseMediasChosenFromGallery(new[] { pictures["refused.png"] });
                    // The refused upload ends the upload state, and the picture does not stay in
                    // ImageFiles.
                    await Until(() => !facebook.IsUploadInProgress);
                }
                // The first FakeWebApi was disposed when its block ended, so the second pick meets
                // only the routes below. The root is trimmed of its slash so that /blobs joins
                // onto it.
                var root = GlobalConfiguration.WebApiRootUrl.TrimEnd('/');
                // The upload goes: new upload infos, a SAS key pointing at the blob, a PUT
                // answered 201, then a finalization that fails.
                using var api = new FakeWebApi()
                    .Route("GET", "/Media/GetNewUploadInfos", new { Success = true, UploadInfos = new { ContainerEndpoint = root + "/blobs" } })
                    .Route("POST", "/Media/GetSasKey", new { Success = true, UploadInfos = new { SasKey = root + "/blobs/office?sig=s" } })
                    .Route("PUT", "/blobs/office", "", status: 201)
                    .Route("POST", "/Media/FinalizeMediaSubmission", new { Success = false });
                XService.Instance.ImageGalleryClient.RaiseMediasChosenFromGallery(new[] { pictures["office.png"] });
                await Until(() => !facebook.IsUploadInProgress);
                // Only the uploaded picture is listed.
                Assert.Equal("office.png", Assert.Single(facebook.ImageFiles).MediaInfos.Filename);

                facebook.Comment = "Our new office opens Monday";
                // Started here and finished after share now is pressed on the next-steps screen.
                var sharing = facebook.ShowNextStepsCommand.ExecuteAsync();
                await (await _host.WaitShown<UserPublishingNextStepsViewModel>()).ShareNowCommand.ExecuteAsync();
                await sharing;

                Assert.Contains(api.Paths, p => p.Contains("FinalizeMediaSubmission"));
                // The screen went busy once and came back once, even with finalization refused.
                Assert.Equal(new[] { true, false }, busy);
            }
            finally
            {
                // Restores the data directory for the other tests.
                ContextWrapper.DataDirectory = device;
            }
        }

        [Fact]
        public async Task LinkedInReplies_AfterAReply_AreReadAgainFromTheServer()
        {
            var post = Guid.NewGuid();
            // A comment made by hand with only an id and a key.
            var comment = new ExternalCommentItemViewModel { Id = "c1", Key = "k1" };
            using var api = new FakeWebApi()
                .Route("GET", "ExternalComments/c1/SubComments", new { Success = true })
                .Route("POST", "ExternalComments/c1/SubComments", new { Success = true });

            // Read, reply, then read again.
            await ExternalCommentService.Instance.GetListPostExternalSubComments(post, comment, 1, CancellationToken.None);
            await ExternalCommentService.Instance.CreatePostExternalSubComments(post, "c1", new AddSubCommentRequest { Comment = "Thanks" });
            await ExternalCommentService.Instance.GetListPostExternalSubComments(post, comment, 1, CancellationToken.None);

            // Two read paths show that the second read went to the server.
            Assert.Equal(2, api.Paths.Count(p => p.Contains("SubComments?")));
        }

        /// <summary>A post as the share screens receive it: no created-content descriptions, no schedule.</summary>
        private static EltariaPostSdo SharedPost() => new EltariaPostSdo { Id = Guid.NewGuid(), Title = "Launch", CreatedContentDescriptions = new List<CreatedContentDescriptionSdo>(), WallIsScheduledOn = new() };

        // The signed-in user and company are given back as other tests' hosts left them.
        public void Dispose() => (EltariaApp.Instance.CurrentCompany, EltariaApp.Instance.CurrentCompanyParameters, EltariaApp.Instance.CurrentUserProfile, EltariaApp.Instance.UserSocialConnectionsStatus) = _app;

        /// <summary>A share screen as the date and time pickers see it: it keeps what they hand it.</summary>
        private sealed class SchedulingScreen : IDatePickerViewModel, ITimePickerViewModel
        {
            public DateTime Date { get; set; }
            public TimeSpan Time { get; set; }
            /// <summary>
            /// Called by the date picker on confirm, and the test reads Date afterwards.
            /// </summary>
            public void SetDate(DateTime date) => Date = date;
            /// <summary>
            /// Stores the time at once and returns a finished task, since nothing here needs to
            /// wait.
            /// </summary>
            public Task SetTime(TimeSpan time) { Time = time; return Task.CompletedTask; }
        }
    }
}
