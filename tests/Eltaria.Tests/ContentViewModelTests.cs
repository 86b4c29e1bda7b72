using Eltaria.DataObject.ApiClients;
using Eltaria.DataObject.NewsFeed;
using Eltaria.DataObject.User;
using Eltaria.DataObject.User.Profile;
using Eltaria.Mobile.Client;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Common.Configuration;
using Eltaria.Mobile.Common.Models.Authentication;
using Eltaria.Mobile.Core.MvvmCrossElements.Navigation;
using Eltaria.DataObject.Post;
using Eltaria.DataObject.Post.Detail.Blocks;
using Eltaria.DataObject.SocialNetwork;
using Eltaria.Mobile.Core.MessageBus.Messages.Bookmark;
using Eltaria.Mobile.Core.MessageBus;
using Eltaria.Mobile.Core.MessageBus.Messages.SocialActions;
using Eltaria.Mobile.Core.Messenging.SocialActions;
using Eltaria.Mobile.Core.Messenging;
using Eltaria.Mobile.Core.ViewModels.Bookmarks;
using Eltaria.Mobile.Core.ViewModels.Newsfeed;
using Eltaria.Mobile.Core.ViewModels.Home.MoblockViewModels;
using Eltaria.Mobile.Core.ViewModels.Mandatory;
using Eltaria.Mobile.Core.ViewModels.PdfDocuments;
using Eltaria.Mobile.Core.ViewModels.PostDetailViewModels;
using Eltaria.Mobile.Core.ViewModels.PostDetailViewModels.PostV2;
using Eltaria.Mobile.Core.ViewModels.Reactions;
using Eltaria.Mobile.Core.ViewModels.Share.GeneralCase;
using Eltaria.Mobile.Core.ViewModels.Ugc;
using Eltaria.Mobile.Core.ViewModels.Ugc.Idea;
using Eltaria.Mobile.Core.ViewModels.Ugc.Link;
using Eltaria.Mobile.Core.ViewModels.Ugc.QuickPoll;
using Eltaria.Mobile.Core.ViewModels.DocumentRepository;
using Eltaria.DataObject.SocialActions;
using Eltaria.Mobile.Core.ViewModels.Ugc.MyContents;
using Eltaria.Mobile.Core.Services.Ugc;
using Eltaria.Mobile.Core.Services.Cache;
using Eltaria.Mobile.Core.Services.Posts;
using Eltaria.DataObject.Post.Live;
using Eltaria.Mobile.Core.Services.Bookmarks.Models;
using Eltaria.Mobile.Core.Services.Resilience.Interfaces;
using Eltaria.Mobile.Common.IosExtensionManager;
using Eltaria.Mobile.Core.Messenging.ShareUgc;
using Eltaria.DataObject.Content.UserContent;
using Eltaria.DataObject.Post.Share;
using Newtonsoft.Json;
using MvvmCross;
using MvvmCross.IoC;
using MvvmCross.Navigation;
using MvvmCross.Presenters;
using MvvmCross.ViewModels;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.Companies;
using System.Reflection;
using Eltaria.Mobile.Core.CrossPlugins;
using Xunit;
using static Eltaria.Tests.ViewModelHost;
using DeviceDetails = Eltaria.Mobile.Common.Models.Devices.DeviceDetails;

namespace Eltaria.Tests
{
    /// <summary>
    /// The content features (newsfeed, post detail, comments, reactions, share, bookmarks, writing
    /// content, documents) through their view models, with the services the app registers and the
    /// web API client against the listener at the settings' root.
    /// </summary>
    [Collection("WebApiRoot")]
    public class ContentViewModelTests
    {
        /// <summary>
        /// The versioned prefix every API path starts with; each responder and assertion builds on
        /// it.
        /// </summary>
        private static readonly string Api = $"/api/{GlobalConfiguration.ApiVersion}";

        /// <summary>
        /// Fixed per process, so every test signs in as the same company and user.
        /// </summary>
        private static readonly Guid CompanyId = Guid.NewGuid();
        private static readonly Guid UserId = Guid.NewGuid();

        static ContentViewModelTests()
        {
            // A container is created only if none exists yet, so one made by another test class in
            // the same process is kept.
            if (Mvx.IoCProvider == null)
            {
                MvxIoCProvider.Initialize();
            }

            // The device's clients (player, gallery, share sheets...) are Android's; here each
            // answers with nothing.
            var create = typeof(DispatchProxy).GetMethods().Single(m => m.Name == nameof(DispatchProxy.Create) && m.IsGenericMethod);
            // Takes every non-generic interface in the cross-plugin namespaces of XService's
            // assembly, plus the extension manager, leaving out any the container can already
            // resolve.
            foreach (var client in typeof(XService).Assembly.GetTypes().Where(t => t.IsInterface && !t.IsGenericType
                         && t.Namespace?.StartsWith("Eltaria.Mobile.Core.CrossPlugins") == true).Append(typeof(IExtensionManager))
                         .Where(t => !Mvx.IoCProvider.CanResolve(t)))
            {
                // DispatchProxy.Create is generic over the interface and the proxy type, so it is
                // closed per interface through reflection and the resulting proxy is registered as
                // a singleton.
                Mvx.IoCProvider.RegisterSingleton(client, create.MakeGenericMethod(client, typeof(IdleClient)).Invoke(null, null));
            }

            // The message bus is set up once for the whole class.
            MessageBus.Initialize();
        }

        /// <summary>
        /// Before each test (other test classes sharing the process set their own): the app's
        /// navigation, a presenter remembering what was shown, and a signed-in user of a company
        /// with every content feature on.
        /// </summary>
        public ContentViewModelTests()
        {
            // One navigation object is registered under both interfaces, so MvvmCross and the app
            // reach the same service.
            var navigation = new CustomNavigationService();
            Mvx.IoCProvider.RegisterSingleton<ICustomNavigationService>(navigation);
            Mvx.IoCProvider.RegisterSingleton<IMvxNavigationService>(navigation);
            // The presenter is this instance's recorder, so Shown holds only what the current test
            // showed.
            Mvx.IoCProvider.RegisterSingleton<IMvxViewPresenter>(Shown);
            EltariaApp.Instance.CurrentDevice = new DeviceDetails(DeviceName.Droid);
            EltariaApp.Instance.CurrentCompany = new Company { Id = CompanyId, Permalink = "acme" };
            // SchedulingMaxDays 30 is the limit the scheduling test crosses with a date 32 days
            // ahead.
            EltariaApp.Instance.CurrentCompanyParameters = new CompanyParameters { IsNewsFeedEnabled = true, IsBookmarkChannelEnabled = true, SchedulingMaxDays = 30 };
            EltariaApp.Instance.CurrentUserProfile = new UserProfileSdo { User = new UserSdo { Id = UserId } };
            // The access token "token" is the value the document repository test expects among its
            // web view parameters. It expires an hour from now, so it is still valid during the
            // test.
            EltariaApiSecurity.Instance.UpdateContext(CompanyId, new MobileToken { AccessToken = "token", Expires = DateTime.UtcNow.AddHours(1) });
        }

        /// <summary>
        /// A new recorder per test instance.
        /// </summary>
        private ShownViewModels Shown { get; } = new ShownViewModels();

        /// <summary>
        /// Answers every call with an empty result: a plain Task completes at once, Task&lt;T&gt;
        /// completes with default(T), value types return their default, and void or reference
        /// returns give null. Example: a Task&lt;bool&gt; call yields a completed false, and a
        /// Task&lt;string&gt; call yields a completed null.
        /// </summary>
        public class IdleClient : DispatchProxy
        {
            protected override object Invoke(MethodInfo method, object[] args)
            {
                var type = method.ReturnType;
                if (type == typeof(Task))
                {
                    return Task.CompletedTask;
                }

                if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(Task<>))
                {
                    // The result type is read from Task<T> so that FromResult can be closed over
                    // it and called through reflection.
                    var result = type.GetGenericArguments()[0];
                    return typeof(Task).GetMethod(nameof(Task.FromResult)).MakeGenericMethod(result)
                        .Invoke(null, new[] { result.IsValueType ? Activator.CreateInstance(result) : null });
                }

                // void is a value type in reflection, so it is excluded before
                // Activator.CreateInstance is tried.
                return type.IsValueType && type != typeof(void) ? Activator.CreateInstance(type) : null;
            }
        }

        /// <summary>
        /// Records only instance requests; requests of other kinds are accepted without being
        /// recorded, rather than cast as the chat tests' presenter does.
        /// </summary>
        private sealed class ShownViewModels : MvxViewPresenter
        {
            public List<IMvxViewModel> ViewModels { get; } = new List<IMvxViewModel>();

            public override Task<bool> Show(MvxViewModelRequest request)
            {
                if (request is MvxViewModelInstanceRequest instance)
                {
                    // Locked because view models may be shown from a thread other than the test's.
                    lock (ViewModels)
                    {
                        ViewModels.Add(instance.ViewModelInstance);
                    }
                }

                return Task.FromResult(true);
            }

            public override Task<bool> Close(IMvxViewModel viewModel) => Task.FromResult(true);
        }

        [Fact]
        public async Task Newsfeed_ShowsPostsCommentsAndKudosFromTheApi_AndRefreshAsksAgain()
        {
            // Three feed items of different types: a post, a comment on that post, and kudos.
            const string feed = "[{\"Type\":\"NewsFeedPostItem\",\"Content\":\"Launch\",\"AuthorFullName\":\"Ann\"},"
                                + "{\"Type\":\"PostCommented\",\"Content\":\"Nice\",\"SecondaryContent\":\"Launch\",\"AuthorFullName\":\"Bob\"},"
                                + "{\"Type\":\"KudosGiven\",\"Content\":\"Team spirit\",\"AuthorFullName\":\"Cy\"}]";
            var viewModel = new NewsfeedViewModel();

            var paths = await WebApiRootServer.ServeAsync(path => path.StartsWith($"{Api}/NewsFeed") ? feed : null, async () =>
            {
                await viewModel.Initialize();
                await viewModel.RefreshCommand.ExecuteAsync();
            });

            // Initialize and refresh each request the first 20 items, with no paging between them.
            Assert.Equal(new[] { $"{Api}/NewsFeed?Count=20", $"{Api}/NewsFeed?Count=20" }, paths);
            Assert.True(viewModel.NewsFeedIsLoaded);
            // Each item type becomes its own view model, and each shows its Content in a different
            // property.
            Assert.Collection(viewModel.NewsFeed,
                post => Assert.Equal("Launch", Assert.IsType<NewsFeedPostItemViewModel>(post).PostTitle),
                comment => Assert.Equal("Nice", Assert.IsType<NewsFeedCommentItemViewModel>(comment).CommentText),
                kudos => Assert.Equal("Team spirit", Assert.IsType<NewsFeedKudosItemViewModel>(kudos).KudosName));
        }

        [Fact]
        public async Task Newsfeed_ShowsAPost_WhoseMetadataHoldsOnlyItsType()
        {
            // The metadata holds only the post type and nothing else.
            const string feed = "[{\"Type\":\"NewsFeedPostItem\",\"Content\":\"Launch\",\"AuthorFullName\":\"Ann\",\"Metadatas\":{\"PostSocType\":1}}]";
            var viewModel = new NewsfeedViewModel();

            await WebApiRootServer.ServeAsync(path => path.StartsWith($"{Api}/NewsFeed") ? feed : null, viewModel.Initialize);

            var post = Assert.IsType<NewsFeedPostItemViewModel>(Assert.Single(viewModel.NewsFeed));
            // A post with such metadata still shows its title and is neither video nor audio.
            Assert.Equal(("Launch", false, false), (post.PostTitle, post.IsVideo, post.IsAudio));
        }
        [Fact]
        public async Task Reactions_OfAPost_AreGroupedByType_AfterAnAllGroup()
        {
            var postId = Guid.NewGuid();
            var viewModel = new CustomReactionDetailViewModel();
            // No first argument, only the post id.
            viewModel.Prepare(new CustomReactionDetailViewModel.Navigation(null, postId));

            // Every path gets the same likes body: Ann and Bob reacted with Love and Cy with
            // ThumbsUp.
            var paths = await WebApiRootServer.ServeAsync(_ => "{\"Success\":true,\"LikeTypesWithUsers\":["
                + "{\"Type\":\"Love\",\"Users\":[{\"Id\":\"" + Guid.NewGuid() + "\",\"FullName\":\"Ann\"},{\"Id\":\"" + Guid.NewGuid() + "\",\"FullName\":\"Bob\"}]},"
                + "{\"Type\":\"ThumbsUp\",\"Users\":[{\"Id\":\"" + Guid.NewGuid() + "\",\"FullName\":\"Cy\"}]}]}",
                viewModel.Initialize);

            // The likes are read with a single request on the post's path.
            Assert.Equal($"{Api}/Posts/{postId}/Likes", Assert.Single(paths));
            Assert.True(viewModel.IsLoaded);
            // Worked example: the all group comes first with all 3 users, then Love with 2, then
            // ThumbsUp with 1.
            Assert.Equal(new[] { 3, 2, 1 }, viewModel.Reactions.Select(g => g.Reactions.Count));
            // The filter for the all group has a null reaction type.
            Assert.Equal(new PostAndCommentReactionTypeSdo?[] { null, PostAndCommentReactionTypeSdo.Love, PostAndCommentReactionTypeSdo.ThumbsUp },
                viewModel.Filters.Select(f => f.ReactionType));
            // Within the Love group, users keep the order the API gave.
            Assert.Equal("Ann", viewModel.Reactions[1].Reactions[0].SenderFullname);
        }

        [Fact]
        public async Task Like_OfAPost_IsSent_AndTurnsItsLikeOnWithOneMoreThumbsUp()
        {
            // A like button that starts off; the post already has 7 ThumbsUp reactions.
            var like = new SocialPostButtonSdo(SocialNetworkNameSdo.eltaria, SocialButtonTypeSdo.Like, SocialButtonStateSdo.OFF, null, null, false);
            var post = new EltariaPostSdo
            {
                Id = Guid.NewGuid(), CanHaveLikes = true, WallAvailableActions = new[] { like },
                ReactionsCountPerType = new() { [PostAndCommentReactionTypeSdo.ThumbsUp] = 7 }
            };
            var block = new PostMoblockViewModel(post, null, typeof(NewsfeedViewModel));

            var paths = await WebApiRootServer.ServeAsync(path => path.StartsWith($"{Api}/Actions/Like") ? "{\"Success\":true}" : null, async () =>
            {
                await block.SocialActionButtonsViewModel.LikeUnlikeCommand.ExecuteAsync();
                // Waits until the like button itself has turned on before the listener stops
                // serving.
                await Until(() => like.State == SocialButtonStateSdo.ON);
            });

            Assert.Contains($"{Api}/Actions/Like", paths);
            // The count goes from 7 to 8, and the post records ThumbsUp as the user's own
            // reaction.
            Assert.Equal((8, PostAndCommentReactionTypeSdo.ThumbsUp), (block.SocialActionButtonsViewModel.Reactions.ReactionNumber, post.MyReaction));
        }

        [Fact]
        public async Task Like_RefusedWithoutAMessage_LeavesTheLikeOff_AndAnnouncesNoReaction()
        {
            var like = new SocialPostButtonSdo(SocialNetworkNameSdo.eltaria, SocialButtonTypeSdo.Like, SocialButtonStateSdo.OFF, null, null, false);
            var post = new EltariaPostSdo { Id = Guid.NewGuid(), CanHaveLikes = true, WallAvailableActions = new[] { like } };
            var block = new PostMoblockViewModel(post, null, typeof(NewsfeedViewModel));
            var done = new List<ReactionDoneMessage>();
            var token = EltariaMvxMessenger.Instance.Subscribe<ReactionDoneMessage>(m => { lock (done) { done.Add(m); } });

            // The API refuses with Success false and no message.
            var paths = await WebApiRootServer.ServeAsync(path => path.StartsWith($"{Api}/Actions/Like") ? "{\"Success\":false}" : null, async () =>
            {
                await block.SocialActionButtonsViewModel.LikeUnlikeCommand.ExecuteAsync();
                // There is no state change to wait for on refusal, so a fixed half second gives a
                // late announcement time to arrive.
                await Task.Delay(500);
            });
            // Unsubscribed before the assertions, so later tests' messages are not collected.
            token.Dispose();

            Assert.Contains($"{Api}/Actions/Like", paths);
            Assert.Equal(SocialButtonStateSdo.OFF, like.State);
            // A refused like must not announce a reaction for this post.
            Assert.DoesNotContain(done, m => m.PostId == post.Id);
        }

        [Fact]
        public async Task MandatoryPosts_AReactionTheirPostHasNoButtonFor_IsReportedNotThrown()
        {
            // The like button is on with ThumbsUp, and the post has no other buttons.
            var like = new SocialPostButtonSdo(SocialNetworkNameSdo.eltaria, SocialButtonTypeSdo.Like, SocialButtonStateSdo.ON, "ThumbsUp", null, false);
            var post = new EltariaPostSdo { Id = Guid.NewGuid(), CanHaveLikes = true, WallAvailableActions = new[] { like } };
            var viewModel = new MandatoryPostsViewModel();
            viewModel.Prepare(new MandatoryPostsViewModel.Navigation(new[] { post }));
            await viewModel.Initialize();
            // ViewCreated is called after initialization, as the view would call it.
            viewModel.ViewCreated();

            // The reaction's post is read again; its buttons hold no Love button. The handler runs
            // on a context that keeps what it throws, as the main thread would crash on it.
            var context = new ThrowsKept();
            // The post is read again by id and the listener returns the same post, serialized as
            // sent.
            await WebApiRootServer.ServeAsync(path => path.StartsWith($"{Api}/Posts/GetById") ? JsonConvert.SerializeObject(post) : null, async () =>
            {
                // The context is current only while publishing, so work posted during Publish goes
                // to it. It is cleared right after, so the test's own awaits do not continue on
                // it.
                SynchronizationContext.SetSynchronizationContext(context);
                EltariaMvxMessenger.Instance.Publish(new ReactionDoneMessage(this) { PostId = post.Id, ReactionString = "Love" });
                SynchronizationContext.SetSynchronizationContext(null);
                // Waits until every button of the reread post is off.
                await Until(() => viewModel.PostsList[0].Post.WallAvailableActions.All(a => a.State == SocialButtonStateSdo.OFF));
                // A short extra wait lets the handler finish after the buttons change.
                await Task.Delay(200);
            });
            // Pairs with ViewCreated so that the screen stops handling later tests' messages.
            viewModel.ViewDestroy();

            // A reaction with no matching button must leave nothing thrown on the context.
            Assert.Null(context.Thrown);
        }

        /// <summary>
        /// Runs each posted callback on the thread pool with itself as current, so callbacks posted
        /// from inside also come back here. Only the last exception thrown is kept.
        /// </summary>
        private sealed class ThrowsKept : SynchronizationContext
        {
            public Exception Thrown { get; private set; }

            public override void Post(SendOrPostCallback d, object state) => ThreadPool.QueueUserWorkItem(_ =>
            {
                SetSynchronizationContext(this);
                try { d(state); } catch (Exception e) { Thrown = e; }
            });
        }

        [Fact]
        public async Task Bookmark_Toggled_IsPostedThenDeleted_AndAnnounced()
        {
            var post = new EltariaPostSdo { Id = Guid.NewGuid() };
            var bokId = Guid.NewGuid();
            var announced = new List<BookmarkPostUpdateMessage>();
            var token = EltariaMvxMessenger.Instance.Subscribe<BookmarkPostUpdateMessage>(m => { lock (announced) { announced.Add(m); } });

            // Every bookmark path returns success with the same BokId, whether adding or deleting.
            var paths = await WebApiRootServer.ServeAsync(path => path.StartsWith($"{Api}/Bookmark") ? "{\"Success\":true,\"BokId\":\"" + bokId + "\"}" : null, async () =>
            {
                var bookmark = new BookmarkViewModel(post);
                // The first toggle, on a post with no bookmark, posts to the bookmark path.
                await bookmark.ToggleBookmarkingCommand.ExecuteAsync();
                Assert.True(bookmark.IsBookmarked);
                await Until(() => announced.Count == 1);

                // Gives the post the id the add returned, so a new view model starts out
                // bookmarked.
                post.BookmarkInfos = new() { BokId = bokId };
                var bookmarked = new BookmarkViewModel(post);
                // The second toggle deletes under the bookmark's own id.
                await bookmarked.ToggleBookmarkingCommand.ExecuteAsync();
                Assert.False(bookmarked.IsBookmarked);
                await Until(() => announced.Count == 2);
            });
            token.Dispose();

            Assert.Equal(new[] { $"{Api}/Bookmark", $"{Api}/Bookmark/{bokId}" }, paths);
            Assert.Equal(new[] { true, false }, announced.Select(m => m.IsBookmarked));
            // The add announcement carries the BokId the API returned.
            Assert.Equal(bokId, announced[0].BokId);
        }

        [Fact]
        public async Task Bookmark_AddedThenToggledOff_DeletesTheBookmarkTheAddGave()
        {
            var post = new EltariaPostSdo { Id = Guid.NewGuid() };
            var bokId = Guid.NewGuid();

            var paths = await WebApiRootServer.ServeAsync(path => path.StartsWith($"{Api}/Bookmark") ? "{\"Success\":true,\"BokId\":\"" + bokId + "\"}" : null, async () =>
            {
                var bookmark = new BookmarkViewModel(post);
                await bookmark.ToggleBookmarkingCommand.ExecuteAsync();
                // The add writes the returned BokId back onto the post.
                await Until(() => post.BookmarkInfos?.BokId == bokId);

                // The same view model toggles off and has to use that BokId, not a missing one.
                await bookmark.ToggleBookmarkingCommand.ExecuteAsync();
                Assert.False(bookmark.IsBookmarked);
                // After the delete the post's bookmark infos are cleared.
                await Until(() => post.BookmarkInfos == null);
            });

            Assert.Equal(new[] { $"{Api}/Bookmark", $"{Api}/Bookmark/{bokId}" }, paths);
        }

        [Fact]
        public async Task Bookmark_RemoveLeftPending_IsSentAgainByTheFlush_ToItsBookmark()
        {
            var bokId = Guid.NewGuid();
            // The bookmark service and its private cache key are reached through reflection, by
            // type name and field name.
            var service = (IResilientService)typeof(BookmarkViewModel).Assembly.GetType("Eltaria.Mobile.Core.Services.Bookmarks.BookmarkService").GetProperty("Instance").GetValue(null);
            var key = (string)service.GetType().GetField("NotProcessedBookmarksListCacheKey", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(service);
            // Stores one pending action, with a post id and a bookmark id, under the service's
            // cache key before the service initializes and reads it.
            await CacheService.Instance.StoreObjectAsync(new List<BookmarkAction> { new(false) { ObjectToPost = new() { PotId = Guid.NewGuid() }, BookmarkId = bokId } }, key);
            await service.Initialize();
            var deleted = false;

            // The assignment inside the condition is always true; it only records that a bookmark
            // request arrived before answering it.
            var paths = await WebApiRootServer.ServeAsync(path => path.StartsWith($"{Api}/Bookmark") && (deleted = true) ? "{\"Success\":true}" : null, async () =>
            {
                await service.Flush();
                await Until(() => deleted);
            });

            // Flushing sends only the delete to the stored bookmark's path, and nothing else.
            Assert.Equal(new[] { $"{Api}/Bookmark/{bokId}" }, paths);
        }

        [Fact]
        public async Task PdfDocument_IsDownloadedIntoTheCache_UnderItsIdAndName()
        {
            var docId = Guid.NewGuid().ToString();
            var root = new Uri(GlobalConfiguration.WebApiRootUrl);
            var viewModel = new PdfDocumentViewModel();
            // The document's URL points at the listener's host and port, so the download is served
            // like the API.
            viewModel.Prepare(new PdfDocumentViewModel.Navigation($"http://{root.Host}:{root.Port}/files/{docId}", "Rules.pdf", default, docId));

            // Every path gets the same body, which becomes the file's contents.
            var paths = await WebApiRootServer.ServeAsync(_ => "%PDF-1.4 rules", viewModel.Initialize);

            Assert.Equal($"/files/{docId}", Assert.Single(paths));
            // The cached file name is the document id, an underscore, the Base64 of the UTF-8
            // name, and .pdf.
            Assert.EndsWith($"{docId}_{Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes("Rules.pdf"))}.pdf", viewModel.LocalFilePath);
            Assert.Equal("%PDF-1.4 rules", File.ReadAllText(viewModel.LocalFilePath));
        }

        [Fact]
        public async Task PostDetail_ReadsTheDetailOfThePost_WithItsLastComment()
        {
            var post = new EltariaPostSdo { Id = Guid.NewGuid(), Title = "Launch", PostSocType = PostSocTypeSdo.Text };
            var viewModel = new PostDetailV2ViewModel();
            viewModel.Prepare(PostDetailV2ViewModel.PostNavigation.Create(new PostMoblockViewModel(post, null, typeof(NewsfeedViewModel))));
            var detail = "{\"Id\":\"" + post.Id + "\",\"Header\":{\"HeaderName\":\"Acme news\",\"SubmissionDate\":\"2024-05-01T10:00:00Z\",\"CanBookmark\":true},\"Categories\":[],\"ChannelIds\":[],"
                         + "\"CommentsInfos\":{\"CommentCount\":3,\"CommentsEnabled\":true,\"LastComment\":{\"Id\":\"" + Guid.NewGuid() + "\",\"Text\":\"Great\",\"AuthorName\":\"Bob\"}}}";

            // The detail call and the internal-content call get their own bodies; every other path
            // gets an empty object.
            var paths = await WebApiRootServer.ServeAsync(path => path.StartsWith($"{Api}/Posts/GetDetail") ? detail
                : path.StartsWith($"{Api}/Posts/GetInternalContentPost") ? "{\"Medias\":[]}" : "{}", viewModel.Initialize);

            // The detail is requested with the post's id.
            Assert.Contains(paths, p => p.StartsWith($"{Api}/Posts/GetDetail") && p.Contains(post.Id.ToString()));
            Assert.Equal("Acme news", viewModel.PostNetworkName);
            // The comment count comes from CommentsInfos in the detail, not from the post passed
            // in.
            Assert.Equal(3, viewModel.CommentsNumber);
            Assert.Equal("Great", viewModel.LastComment.Message);
            Assert.True(viewModel.ShouldDisplayLastComment);
        }

        [Fact]
        public async Task PostDetail_WithAnAudioHeaderBlock_ShowsItsOtherBlocks()
        {
            var post = new EltariaPostSdo { Id = Guid.NewGuid(), Title = "Launch", PostSocType = PostSocTypeSdo.Text };
            var viewModel = new PostDetailV2ViewModel();
            viewModel.Prepare(PostDetailV2ViewModel.PostNavigation.Create(new PostMoblockViewModel(post, null, typeof(NewsfeedViewModel))));
            // Three blocks with an audio header between a title and rich text.
            var detail = "{\"Id\":\"" + post.Id + "\",\"Header\":{\"HeaderName\":\"Acme news\"},\"Categories\":[],\"ChannelIds\":[],"
                         + "\"Blocks\":[{\"Type\":\"Title\",\"Title\":\"Launch\"},{\"Type\":\"AudioHeader\"},{\"Type\":\"RichText\",\"Text\":\"Body\"}]}";

            await WebApiRootServer.ServeAsync(path => path.StartsWith($"{Api}/Posts/GetDetail") ? detail
                : path.StartsWith($"{Api}/Posts/GetInternalContentPost") ? "{\"Medias\":[]}" : "{}", viewModel.Initialize);

            // Among blocks with content, the audio header is left out and the title and rich text
            // keep their order.
            Assert.Equal(new[] { EltariaPostDetailBlockTypeSdo.Title, EltariaPostDetailBlockTypeSdo.RichText },
                viewModel.Blocks.Where(b => b.Block != null).Select(b => b.Type));
        }

        [Fact]
        public async Task Comments_OfAPost_AreRead_AndANewOneIsPostedFirst_ThenReadBack()
        {
            var post = new EltariaPostSdo { Id = Guid.NewGuid(), Title = "Launch" };
            var viewModel = new PostDetailV2CommentsViewModel();
            // Only the post is given; the other navigation values are null.
            viewModel.Prepare(PostDetailV2CommentsViewModel.PostNavigation.Create(null, post, null));
            var comments = $"{Api}/Posts/{post.Id}/Comments";
            var first = "{\"Id\":\"" + Guid.NewGuid() + "\",\"Text\":\"First!\",\"AuthorName\":\"Bob\"}";
            var posted = false;

            // List reads (path with a query) return First alone until a post has happened, then
            // the new comment above it. The exact comments path is the post, and the assignment
            // inside its condition records that it happened.
            var paths = await WebApiRootServer.ServeAsync(path => path.StartsWith(comments + "?")
                    ? "{\"AllComments\":[" + (posted ? "{\"Id\":\"" + Guid.NewGuid() + "\",\"Text\":\"Nice work\",\"AuthorName\":\"Me\"}," : "") + first + "]}"
                    : path == comments && (posted = true) ? "{\"Success\":true,\"Id\":\"" + Guid.NewGuid() + "\"}" : null,
                async () =>
                {
                    await viewModel.Initialize();
                    Assert.Equal("First!", Assert.Single(viewModel.Comments).Message);

                    await viewModel.PostCommentCommand.ExecuteAsync("Nice work");
                    // Waits until both comments are listed and the new one has stopped uploading.
                    await Until(() => viewModel.Comments.Count == 2 && !viewModel.Comments[0].IsUploading);
                });

            // The first read asks for page 1.
            Assert.Contains(paths, p => p.StartsWith(comments + "?") && p.Contains("page=1"));
            Assert.Contains(comments, paths);
            // After posting, the list read back puts the new comment first.
            Assert.Equal(new[] { "Nice work", "First!" }, viewModel.Comments.Select(c => c.Message));
        }

        [Fact]
        public async Task LivePanel_OfAPost_IsReadFromItsLive()
        {
            var postId = Guid.NewGuid();
            PostSocLiveDetailSdo panel = null;

            // Any path ending in Live gets a panel titled Town hall.
            var paths = await WebApiRootServer.ServeAsync(path => path.EndsWith("/Live") ? "{\"PotId\":\"" + postId + "\",\"Title\":\"Town hall\"}" : null,
                async () => panel = await PostService.Instance.GetPostLivePanel(postId, CancellationToken.None));

            Assert.Equal($"{Api}/Posts/{postId}/Live", Assert.Single(paths));
            Assert.Equal("Town hall", panel.Title);
        }

        [Fact]
        public async Task LiveComment_Sent_LeavesTheScreenNoLongerBusy()
        {
            var post = new EltariaPostSdo { Id = Guid.NewGuid(), Title = "Town hall" };
            // Set with a post and comment text directly, with no navigation.
            var viewModel = new LiveDetailViewModel { ThePost = post, NewComment = "When do the questions start?" };
            var comments = $"{Api}/Posts/{post.Id}/Comments";

            // Only the exact comments path answers success.
            var paths = await WebApiRootServer.ServeAsync(path => path == comments ? "{\"Success\":true,\"Id\":\"" + Guid.NewGuid() + "\"}" : null,
                () => viewModel.PostCommentCommand.ExecuteAsync());

            Assert.Equal(new[] { comments }, paths);
            // Sending clears the draft and leaves both busy flags off.
            Assert.Equal("", viewModel.NewComment);
            Assert.False(viewModel.IsBusy);
            Assert.False(viewModel.IsSendingComment);
        }

        [Fact]
        public async Task Comments_ScrolledPastTwoPages_AskForTheThirdPage()
        {
            // CommentNumber 60 with pages of 20 means three pages exist.
            var post = new EltariaPostSdo { Id = Guid.NewGuid(), Title = "Launch", CommentNumber = 60 };
            var viewModel = new PostDetailV2CommentsViewModel();
            viewModel.Prepare(PostDetailV2CommentsViewModel.PostNavigation.Create(null, post, null));
            var comments = $"{Api}/Posts/{post.Id}/Comments";
            // Every list read returns a full page of 20, so another page can always be asked for.
            var page = "{\"AllComments\":[" + string.Join(",", Enumerable.Range(0, 20).Select(_ => "{\"Id\":\"" + Guid.NewGuid() + "\",\"Text\":\"Hi\"}")) + "]}";

            var paths = await WebApiRootServer.ServeAsync(path => path.StartsWith(comments + "?") ? page : null, async () =>
            {
                await viewModel.Initialize();
                // Initialize reads page 1, and the two loads read pages 2 and 3.
                await viewModel.LoadNextCommentsCommand.ExecuteAsync();
                await viewModel.LoadNextCommentsCommand.ExecuteAsync();
            });

            Assert.Contains(paths, p => p.StartsWith(comments + "?") && p.Contains("page=3"));
        }

        [Fact]
        public async Task Share_OfAPostToLinkedIn_IsPostedWithItsComment()
        {
            var post = new EltariaPostSdo { Id = Guid.NewGuid(), Title = "Launch", CreatedContentDescriptions = new List<CreatedContentDescriptionSdo>() };
            var viewModel = LinkedInShare(post);
            var shares = new List<ShareMessage>();
            using var token = EltariaMvxMessenger.Instance.Subscribe<ShareMessage>(m => shares.Add(m));

            // asked counts every request and shared counts only the share posts; both are updated
            // with Interlocked from the listener's thread.
            var (shared, asked) = (0, 0);
            var paths = await WebApiRootServer.ServeAsync(path =>
            {
                Interlocked.Increment(ref asked);
                if (!path.StartsWith($"{Api}/Actions/Share"))
                {
                    return null;
                }

                Interlocked.Increment(ref shared);
                return "{\"Success\":true}";
            }, async () =>
            {
                await viewModel.Initialize();
                viewModel.Comment = "Proud of the team";
                await viewModel.PostCommand.ExecuteAsync();
                // Waits until the share has been posted once.
                await Until(() => Volatile.Read(ref shared) == 1);
                // Settled is handed the running total of requests.
                await Settled(() => Volatile.Read(ref asked));
            });

            Assert.Contains($"{Api}/Actions/Share", paths);
            var share = Assert.Single(shares);
            // The share message carries the post, LinkedIn, the comment as its message, and the
            // post-as-your-own flag.
            Assert.Equal((post.Id, SocialNetworkNameSdo.linkedin, "Proud of the team", true), (share.Post.Id, share.TargetNetworkType, share.FormatedMessage, share.IsPostAsYourOwn));
        }

        [Fact]
        public async Task Idea_Written_NeedsItsRequiredChannel_ThenIsPostedToUgc()
        {
            await UgcService.Instance.Initialize();
            // What a user may create is cached; this test's company's answer is read anew.
            await CacheService.Instance.ClearCacheAsync(CacheService.Instance.ComputeCacheKey("User", "CreationContext"));
            var channel = Guid.NewGuid();
            // Ideas require a channel, with one channel available and no categories.
            var infos = "{\"UgcSettings\":{\"Idea\":{\"ChannelChoiceOption\":\"RequiredChannelChoice\",\"AvailableChannels\":[{\"Id\":\"" + channel + "\",\"Name\":\"News\"}],"
                        + "\"CategoriesAllowedByChannel\":{},\"AvailableCategories\":[]}}}";
            var published = new List<PublishUgcMessage>();
            using var token = EltariaMvxMessenger.Instance.Subscribe<PublishUgcMessage>(m => { lock (published) { published.Add(m); } });
            var viewModel = new ShareIdeaStep1ViewModel();
            viewModel.Prepare(new ShareIdeaStep1ViewModel.Navigation(typeof(NewsfeedViewModel)));
            var posted = 0;

            // The UGC post is counted; the creation infos and the limit check get their own
            // answers, and every other path gets null.
            var paths = await WebApiRootServer.ServeAsync(path =>
            {
                if (path == $"{Api}/Ugc")
                {
                    Interlocked.Increment(ref posted);
                    return "{\"Success\":true}";
                }

                return path.StartsWith($"{Api}/Users/CreateContentInfos") ? infos : path.StartsWith($"{Api}/Ugc/UgcLimit") ? "{\"IsLimitReached\":false}" : null;
            }, async () =>
            {
                await viewModel.Initialize();
                viewModel.Content = "Plant a tree per sale";
                // Content alone is not enough while no required channel is chosen; the channel
                // chooser is visible.
                Assert.False(viewModel.CanSend);
                Assert.True(viewModel.SuggestChannelsViewModel.AreChannelsVisible);

                // Selecting the available channel allows sending.
                viewModel.SuggestChannelsViewModel.SelectedChannels = new(viewModel.SuggestChannelsViewModel.AvailableChannels);
                Assert.True(viewModel.CanSend);
                await viewModel.ShowNextStepCommand.ExecuteAsync();
                // Waits until the idea has been posted.
                await Until(() => Volatile.Read(ref posted) == 1);
            });

            // The published message carries the idea with the chosen channel, its content, and no
            // end date.
            var idea = Assert.IsType<UserIdeaCreationSdo>(Assert.Single(published).NewUgcContent);
            Assert.Equal(new[] { channel }, idea.ChannelIds);
            Assert.Equal("Plant a tree per sale", Assert.Single(idea.Contents).Idea);
            Assert.Null(idea.PublicationEndDate);
            // After posting, the user's contents screen is shown.
            Assert.Contains(Shown.ViewModels, v => v is MyContentsViewModel);
        }

        [Fact]
        public async Task ShareSchedule_IsRefusedWithin14MinutesOrBeyondTheCompanysDays_ElseIsSentAsPlanned()
        {
            var post = new EltariaPostSdo { Id = Guid.NewGuid(), Title = "Launch", CreatedContentDescriptions = new List<CreatedContentDescriptionSdo>() };
            var viewModel = LinkedInShare(post);
            var shares = new List<ShareMessage>();
            using var token = EltariaMvxMessenger.Instance.Subscribe<ShareMessage>(m => { lock (shares) { shares.Add(m); } });
            var paths = new List<string>();

            // Every request is recorded and answered with success.
            await WebApiRootServer.ServeAsync(path => { lock (paths) { paths.Add(path); } return "{\"Success\":true}"; }, async () =>
            {
                await viewModel.Initialize();
                // Ten minutes ahead is too soon, so no schedule date is set.
                var soon = DateTime.Now.AddMinutes(10);
                viewModel.SetDate(soon);
                await viewModel.SetTime(soon.TimeOfDay);
                Assert.Null(viewModel.ScheduleDate);
                // Thirty-two days ahead exceeds the company's 30, so again no schedule date is
                // set.
                viewModel.SetDate(DateTime.Now.AddDays(32));
                await viewModel.SetTime(new TimeSpan(10, 0, 0));
                Assert.Null(viewModel.ScheduleDate);
                // Neither refused date sent a share.
                Assert.Empty(shares);

                // Two days ahead at 10:00 falls inside both limits.
                viewModel.SetDate(DateTime.Now.AddDays(2));
                await viewModel.SetTime(new TimeSpan(10, 0, 0));
                // Once scheduled, the post is read again for its schedule, then its share details.
                await Until(() => paths.Count >= 2);
                // Settled is handed the current number of recorded paths.
                await Settled(() => { lock (paths) return paths.Count; });
            });

            var planned = Assert.Single(shares).ScheduleInfos;
            Assert.Equal(ScheduledStateSdo.PLANNED, planned.State);
            // The schedule holds the chosen local time converted to UTC.
            Assert.Equal(DateTime.Now.AddDays(2).Date.AddHours(10).ToUniversalTime(), planned.ScheduleDate);
            // The share is sent before the post is read again.
            Assert.Equal($"{Api}/Actions/Share", paths[0]);
            Assert.StartsWith($"{Api}/Posts/GetById?postId={post.Id}", paths[1]);
        }

        [Fact]
        public async Task QuickPoll_NeedsAQuestionAndTwoFilledAnswers_AndTakesAtMostFive()
        {
            // A leftover draft poll from another test would prefill the question and answers.
            await UgcService.Instance.RemoveCurrentDraftQuickPoll();
            await CacheService.Instance.ClearCacheAsync(CacheService.Instance.ComputeCacheKey("User", "CreationContext"));
            var viewModel = new ShareQuickPollStep1ViewModel();
            viewModel.Prepare(new ShareQuickPollStep1ViewModel.Navigation(typeof(NewsfeedViewModel)));

            // Poll settings with an optional channel and no channels or categories.
            await WebApiRootServer.ServeAsync(path => path.StartsWith($"{Api}/Users/CreateContentInfos")
                ? "{\"UgcSettings\":{\"QuickPoll\":{\"ChannelChoiceOption\":\"OptionalChannelChoice\",\"AvailableChannels\":[],\"AvailableCategories\":[]}}}" : null,
                viewModel.Initialize);
            viewModel.Question = "Where for lunch?";
            viewModel.Answers[0].Name = "Pizza";
            // An answer of only spaces counts as unfilled, so one filled answer is not enough.
            viewModel.Answers[1].Name = "  ";
            // UpdateAnswersList has to run after editing for CanSend to change.
            viewModel.UpdateAnswersList();
            Assert.False(viewModel.CanSend);

            viewModel.Answers[1].Name = "Sushi";
            viewModel.UpdateAnswersList();
            Assert.True(viewModel.CanSend);
            // From the initial two answers, four adds would make six, but the list stops at five.
            for (var i = 0; i < 4; i++)
            {
                viewModel.AddAnAnswerCommand.Execute();
            }

            Assert.Equal(5, viewModel.Answers.Count);
        }

        [Fact]
        public void IdeaDates_WithNoEnd_OrAnEndAfterNowAndTheStart_AreValid()
        {
            var now = DateTime.Now;
            // A MinValue end counts as no end, which is valid.
            Assert.True(UgcHelper.StartAndEndDateValid(now, DateTime.MinValue));
            Assert.True(UgcHelper.StartAndEndDateValid(now, now.AddDays(1)));
            // An end before the start is invalid.
            Assert.False(UgcHelper.StartAndEndDateValid(now.AddDays(2), now.AddDays(1)));
            // Start and end both in the past are invalid.
            Assert.False(UgcHelper.StartAndEndDateValid(now.AddDays(-2), now.AddDays(-1)));
            // A MinValue start is invalid even with no end.
            Assert.False(UgcHelper.StartAndEndDateValid(DateTime.MinValue, DateTime.MinValue));
        }

        [Fact]
        public void Link_WithoutScheme_IsTakenAsHttp_AndOnlyWebAddressesPass()
        {
            // Spaces are trimmed, and an address without a scheme gets http.
            Assert.True(LinkChooserViewModel.TryGetWebUrl(" acme.com/news ", out var url));
            Assert.Equal("http://acme.com/news", url);
            Assert.True(LinkChooserViewModel.TryGetWebUrl("https://acme.com", out url));
            // The normalized form adds a trailing slash after the host.
            Assert.Equal("https://acme.com/", url);
            // Only web schemes pass; ftp and empty input fail.
            Assert.False(LinkChooserViewModel.TryGetWebUrl("ftp://acme.com", out _));
            Assert.False(LinkChooserViewModel.TryGetWebUrl("", out _));
        }

        [Fact]
        public void DocumentRepository_OpensTheCompanysMediaLibrary_WithTheTokenAndFolder()
        {
            var folder = Guid.NewGuid();
            var viewModel = new DocumentRepositoryViewModel();
            // Prepared with the folder to open.
            viewModel.Prepare(new DocumentRepositoryViewModel.Navigation(folder));

            // Waited synchronously, since the test is not async.
            viewModel.Initialize().Wait();

            // The path uses the company permalink acme set in the constructor, under the web root
            // URL.
            Assert.StartsWith(new Uri(new Uri(GlobalConfiguration.WebRootUrl), "acme/front-media-library/").ToString(), viewModel.Url);
            Assert.Contains("?lang=", viewModel.Url);
            // Leaving out the second parameter, the others are the signed-in access token and the
            // folder id.
            Assert.Equal(new[] { "token", folder.ToString() }, viewModel.WebViewParams.Where((_, i) => i != 1).Select(p => p.Item2));
        }

        private static CustomizeShareViewModel LinkedInShare(EltariaPostSdo post)
        {
            var viewModel = new CustomizeShareViewModel();
            // The post and an empty share detail go in as JSON, with LinkedIn as the target and
            // both flags set to true.
            viewModel.Prepare(new CustomizeShareViewModel.Navigation(JsonConvert.SerializeObject(post), JsonConvert.SerializeObject(new MobileShareDetailSdo()),
                null, SocialNetworkNameSdo.linkedin, true, true, typeof(NewsfeedViewModel), null));
            return viewModel;
        }
    }
}
