/*
 * Drives three list screens by touch and scroll: each test has FakeWebApi answer with canned JSON,
 * puts a signed-in token and app-wide state on the app's singletons, and opens a view model. It
 * then binds a recycler view to that view model's collection. The gestures go through the list
 * itself (Swipe, ScrollToEnd), so the fragment's own touch callback or scroll listener decides
 * what happens. The assertions read back the view model's collections, the texts drawn by the list
 * and the request paths that FakeWebApi recorded.
 */
using System.Reflection;
using Android.Widget;
using AndroidX.Fragment.App;
using AndroidX.RecyclerView.Widget;
using Eltaria.DataObject.Post;
using Eltaria.DataObject.User;
using Eltaria.DataObject.User.Profile;
using Eltaria.Mobile.Client;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Common.Models.Authentication;
using Eltaria.Mobile.Core.Services.Navigation;
using Eltaria.Mobile.Core.ViewModels.Members;
using Eltaria.Mobile.Core.ViewModels.PostDetailViewModels;
using Eltaria.Mobile.Core.ViewModels.Ugc.MyContents;
using Eltaria.Mobile.EmbeddedResources;
using MvvmCross;
using MvvmCross.Platforms.Android;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.Platforms.Android.Binding.ResourceHelpers;
using Renlaro.Eltaria.Mobile.Droid;
using Renlaro.Eltaria.Mobile.Droid.MvxTemplateSelector;
using Renlaro.Eltaria.Mobile.Droid.Views.Controls.MvxSectionedRecyclerView;
using Renlaro.Eltaria.Mobile.Droid.Views.Controls.MvxSectionedRecyclerView.SectionedRecyclerAdapter;
using Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Members;
using Renlaro.Eltaria.Mobile.Droid.Views.Fragments.MyContents;
using Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Post;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.Companies;
using Xunit;

namespace Eltaria.Tests
{
    /// <summary>
    /// The steps that only a gesture reaches, through the screens' own item touch callbacks and scroll listeners.
    /// </summary>
    [Collection("WebApiRoot")]
    public class GestureTests
    {
        [Fact]
        public async Task MyContents_ADraftSwipedLeftShowsDeleteUnderIt_APublishedItemDoesNotMove()
        {
            // Builds one search hit with a state and a display date daysAgo days back; with 0 and
            // 7 the two hits fall on different days, so each gets its own header and the rows run
            // header 0, draft 1, header 2, published 3.
            object Item(string state, int daysAgo) => new { score = 1, document = new { DisplayDate = DateTime.UtcNow.AddDays(-daysAgo), State = state, Post = new { Id = Guid.NewGuid(), PostSocType = "V2" } } };
            // The my-contents request is answered with both hits, the draft first, and the routes
            // go away when the using ends with the test.
            using var api = new FakeWebApi().Route("GET", "internal-content/mycontents", new { totalCount = 2, documents = new[] { Item("draft", 0), Item("published", 7) } });
            var app = ViewModelHost.Start();
            // A token valid for an hour, a company, default company parameters and a profile with
            // a user id are put on the app-wide singletons before the view model is opened.
            EltariaApiSecurity.Instance.CurrentApiPayload.AuthToken = new MobileToken { AccessToken = "t", Expires = DateTime.UtcNow.AddHours(1) };
            EltariaApp.Instance.CurrentCompany = new Company { Id = Guid.NewGuid() };
            EltariaApp.Instance.CurrentCompanyParameters = new CompanyParameters();
            EltariaApp.Instance.CurrentUserProfile = new UserProfileSdo { User = new UserSdo { Id = Guid.NewGuid() } };
            // The resource finder hands MvvmCross the Droid Resource class and the globals give it
            // the app's assembly and namespace, which it needs to resolve layouts and ids when the
            // list inflates its templates.
            Mvx.IoCProvider.RegisterSingleton<IMvxAppResourceTypeFinder>(new AppResources());
            Mvx.IoCProvider.RegisterSingleton<IMvxAndroidGlobals>(new Globals());
            var contents = await app.Open<MyContentsViewModel>();

            // The screen on an activity, its view as its layout makes it: a list of sections with its header's
            // layout and its items' template selector, showing the screen's sections.
            var screen = new MyContentsFragment { ViewModel = contents };
            var host = new FragmentActivity();
            host.SupportFragmentManager.BeginTransaction().Add(screen, "contents").Commit();
            // The list is built in code with the id and template selector its layout would give
            // it; its adapter must be the sectioned adapter for the header template cast below.
            var list = new MvxSectionedRecyclerView(host, null) { Id = Resource.Id.recyclerView, ItemTemplateSelector = new MyContentsTemplateSelector() };
            ((MvxSectionedRecyclerAdapter)list.Adapter).HeaderTemplateId = Resource.Layout.item_section_header_my_content;
            var view = new FrameLayout(host);
            view.AddView(list);
            // OnViewCreated is called directly with the hand-built view, so whatever the fragment
            // hooks onto its recycler view is hooked onto this list, before any items are bound.
            screen.OnViewCreated(view, null);
            list.ItemsSource = contents.Posts;
            // Rows must be laid out before FindViewHolderForAdapterPosition can return their
            // holders.
            list.ShowItems();

            // Each day's header, then its item: the draft, then the published item.
            Assert.False(list.Swipe(list.FindViewHolderForAdapterPosition(3), ItemTouchHelper.Left));
            Assert.True(list.Swipe(list.FindViewHolderForAdapterPosition(1), ItemTouchHelper.Left));
            // Every string passed to DrawText lands in Texts, so exactly one text, the delete
            // button's label, means only the draft's swipe left something drawn.
            var drawn = new TextCanvas();
            list.Draw(drawn);
            Assert.Equal(MyContent.TxtDeleteBtn, Assert.Single(drawn.Texts));
        }

        [Fact]
        public async Task Members_AScrollToTheListsEndLoadsTheNextPageOnce()
        {
            // One page of the directory: each name becomes a User item, and the paging info
            // carries the next page number, 0 on the last page, against a total of 6 (five names
            // on page one plus one on page two).
            object Page(int nextPage, params string[] names) => new { Success = true, PaginatedMembers = names.Select(n => new { Item = new { Type = "User", Id = Guid.NewGuid(), Firstname = n } }), PagingInfos = new { HasPaging = true, NextPage = nextPage, Total = 6 } };
            // The page-2 route is registered ahead of the first-page route, whose path is the
            // start of the page-2 path; the last three routes give the screen default sorting and
            // empty filters and field settings.
            using var api = new FakeWebApi()
                .Route("GET", "MembersDirectory?page=2", Page(0, "Farid"))
                .Route("GET", "MembersDirectory?", Page(2, "Alice", "Bob", "Carla", "Dora", "Erik"))
                .Route("GET", "MembersDirectory/AvailableSortingCriterias", new { Success = true, DefaultSelectedSortingCriteria = new { Field = 1, Descending = true } })
                .Route("GET", "MembersDirectory/AvailableFilters", new { Success = true, AvailableFilters = new object[0], DefaultSelectedFilters = new object[0] })
                .Route("GET", "MembersDirectory/FieldSettings", new { Success = true, FieldSettings = new object[0] });
            // The host is started only for its setup; the screen is reached through the navigation
            // service and the shown root activity.
            ViewModelHost.Start();
            EltariaApiSecurity.Instance.CurrentApiPayload.AuthToken = new MobileToken { AccessToken = "t", Expires = DateTime.UtcNow.AddHours(1) };
            EltariaApp.Instance.CurrentCompanyParameters = new CompanyParameters();
            var root = RootScreensTests.ShownRoot();

            // The screen shown with its first page, its list showing the members as its layout binds them.
            await NavigationService.Instance.Navigate<MembersHubViewModel>();
            // Single fails unless navigation put exactly one members fragment on the root.
            var screen = root.SupportFragmentManager.Fragments.OfType<MembersHubFragment>().Single();
            // Awaiting InitializeTask makes sure the first five members are loaded before the list
            // is scrolled.
            await screen.ViewModel.InitializeTask;
            var list = screen.View.FindViewById<MvxRecyclerView>(Resource.Id.recyclerView);
            list.ItemsSource = screen.ViewModel.Members;

            // Scrolled to its end, the screen's listener loads the next page; at the last page's end, nothing more.
            list.ScrollToEnd();
            // Until polls until page two's one member arrives: 5 + 1 = 6.
            await ViewModelHost.Until(() => screen.ViewModel.Members.Count >= 6);
            // This scroll reaches the end of the last page (NextPage 0), so the single page-2 path
            // asserted below shows it asked for nothing more.
            list.ScrollToEnd();
            // Index 5 is the sixth member, the one page two added.
            Assert.Equal("Farid", screen.ViewModel.Members[5].Member.Firstname);
            Assert.Single(api.Paths, p => p.Contains("MembersDirectory?page=2"));
        }

        [Fact]
        public async Task PostComments_ScrolledToTheirEnd_LoadTheirNextPageOnce()
        {
            // Each comment carries a numbered text; the post claims 7 comments against the 5 the
            // first answer returns, leaving 2 for page two.
            object Comment(int n) => new { Id = Guid.NewGuid(), Text = $"Comment {n}", AuthorName = "Bob" };
            var post = new EltariaPostSdo { Id = Guid.NewGuid(), Title = "Launch", CommentNumber = 7 };
            // The page-2 route matches on its query alone and is registered before the post's
            // comments route.
            using var api = new FakeWebApi()
                .Route("GET", "page=2", new { AllComments = new[] { Comment(6), Comment(7) } })
                .Route("GET", $"/Posts/{post.Id}/Comments", new { AllComments = Enumerable.Range(1, 5).Select(Comment) });
            var app = ViewModelHost.Start();
            EltariaApiSecurity.Instance.CurrentApiPayload.AuthToken = new MobileToken { AccessToken = "t", Expires = DateTime.UtcNow.AddHours(1) };
            EltariaApp.Instance.CurrentCompanyParameters = new CompanyParameters();
            EltariaApp.Instance.CurrentUserProfile = new UserProfileSdo { User = new UserSdo { Id = Guid.NewGuid() } };
            var comments = await app.Open<PostDetailV2CommentsViewModel, PostDetailV2CommentsViewModel.PostNavigation>(PostDetailV2CommentsViewModel.PostNavigation.Create(null, post, null));

            // The screen on the root screen as created, its comments' list showing the screen's comments as its
            // layout binds them.
            var root = RootScreensTests.ShownRoot();
            // screen.View is read right after Commit, so the list is looked up in the view the
            // fragment built from its layout.
            var screen = new PostDetailV2CommentsFragment { ViewModel = comments };
            root.SupportFragmentManager.BeginTransaction().Add(screen, "comments").Commit();
            var list = screen.View.FindViewById<CommentariesRecyclerView>(Resource.Id.commentsRecylerView);
            list.ItemsSource = comments.Comments;
            list.ShowItems();

            list.ScrollToEnd();
            // Five from the first answer plus two from page two gives exactly seven.
            await ViewModelHost.Until(() => comments.Comments.Count == 7);
            list.ScrollToEnd();

            // Index 6 is the last comment, the second one page two brought.
            Assert.Equal("Comment 7", comments.Comments[6].Message);
            Assert.Single(api.Paths, p => p.Contains("page=2"));
        }

        private sealed class AppResources : IMvxAppResourceTypeFinder
        {
            /// <summary>
            /// Returns the Droid project's Resource class, from which MvvmCross reads the ids of
            /// layouts and views.
            /// </summary>
            public Type Find() => typeof(Resource);
        }

        private sealed class Globals : IMvxAndroidGlobals
        {
            public string ExecutableNamespace => "Renlaro.Eltaria.Mobile.Droid";
            /// <summary>
            /// MvvmCross looks up the app's types in this assembly; the context is a bare
            /// Application object.
            /// </summary>
            public Assembly ExecutableAssembly => typeof(MainApplication).Assembly;
            public Android.Content.Context ApplicationContext { get; } = new Android.App.Application();
        }

        /// <summary>Keeps the texts drawn on it.</summary>
        private sealed class TextCanvas : Android.Graphics.Canvas
        {
            /// <summary>
            /// Grows in draw order, one entry per DrawText call.
            /// </summary>
            public List<string> Texts { get; } = new();

            /// <summary>
            /// Only this DrawText overload is recorded, and it does not call the base, so nothing
            /// is painted; other overloads and draw calls go to Canvas as usual.
            /// </summary>
            public override void DrawText(string text, float x, float y, Android.Graphics.Paint paint) => Texts.Add(text);
        }
    }
}
