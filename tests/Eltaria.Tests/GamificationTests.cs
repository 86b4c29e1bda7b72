/*
 * Opens the gamification screens as the app does, through AppScreens, while WebApiRootServer's
 * ServeAsync answers each request path from a lambda and gives back the paths that were asked.
 * Each lambda matches paths by substring and answers with JSON made from the real data objects by
 * Json, or with Ok. The WebApiRoot collection runs these tests one at a time with the rest of that
 * collection, since they share the server and the app's singletons. The badges test instead goes
 * through the shown root activity and FakeWebApi, and the prognosis tests build
 * MatchPrognosisViewModel directly.
 */
using Android.Widget;
using Eltaria.Calendar.CalendarItemSdo;
using Eltaria.DataObject.Challenges;
using Eltaria.DataObject.Competition;
using Eltaria.DataObject.Content.Tiles;
using Eltaria.DataObject.Content.Tiles.WrappedTiles;
using Eltaria.DataObject.Forest;
using Eltaria.DataObject.Kudos;
using Eltaria.DataObject.Moblock;
using Eltaria.DataObject.Post;
using Eltaria.DataObject.Prognostic;
using Eltaria.DataObject.User.Ugc;
using Eltaria.DataObject.WallOfFame;
using Eltaria.DataObject.WallOfFame.Api;
using Eltaria.DataObject.WallOfFame.Home;
using Eltaria.DataObject.WebAPI.ApiResponses.Calendar;
using Eltaria.Mobile.Client;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Common.Models.Authentication;
using Eltaria.Mobile.Core.Services.Navigation;
using Eltaria.Mobile.Core.ViewModels.Badges;
using Eltaria.Mobile.Core.ViewModels.Calendar;
using Eltaria.Mobile.Core.ViewModels.Challenges;
using Eltaria.Mobile.Core.ViewModels.Competition;
using Eltaria.Mobile.Core.ViewModels.Competition.SubViewModels;
using Eltaria.Mobile.Core.ViewModels.Forest;
using Eltaria.Mobile.Core.ViewModels.Home.MoblockViewModels;
using Eltaria.Mobile.Core.ViewModels.Kudos;
using Eltaria.Mobile.Core.ViewModels.SubViewModels.Pickers;
using Newtonsoft.Json;
using Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Badges;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.Challenge;
using Xunit;
using static Eltaria.Tests.WebApiRootServer;

namespace Eltaria.Tests
{
    /// <summary>
    /// Calendar, kudos, forest, badges, competition and challenges screens as the app opens them,
    /// against the listener of WebApiRootServer; the API's answers are the data objects it sends,
    /// serialized as the server does.
    /// </summary>
    [Collection("WebApiRoot")]
    public class GamificationTests
    {
        /// <summary>
        /// A bare success answer for posts the tests only need to succeed.
        /// </summary>
        private const string Ok = "{\"Success\":true}";

        /// <summary>
        /// xUnit makes a new instance for each test, so AppScreens.Start runs before every test.
        /// </summary>
        public GamificationTests() => AppScreens.Start();

        [Fact]
        public async Task Calendar_ShowsTodaysContentInTheCurrentMonth()
        {
            var tile = new CalendarUgcContentTileSdo(new InternalContentTileSdo
            {
                PostId = Guid.NewGuid(),
                CreationDate = DateTime.UtcNow,
                Texts = new ContentTileTextsSdo { Title = "Quarterly review" }
            }) { State = PostSocStateSdo.published };
            var months = 0;
            CalendarViewModel calendar = null;
            // The previous, current and next months are asked in turn, then today.
            await ServeAsync(path => !path.Contains("/Calendar?") ? null : ++months is 1 or 3
                    ? Json(new CalendarResponse { Success = true, CalendarItems = new CalendarItemSdo[0] })
                    : Json(new CalendarResponse { Success = true, CalendarItems = new[] { new CalendarItemSdo { Date = DateTime.UtcNow, ItemCount = 1, Items = new[] { tile } } } }),
                async () => calendar = await AppScreens.Open<CalendarViewModel>());

            // One day holds the event, and the selected day lists that same post.
            var day = Assert.Single(calendar.Events);
            Assert.Equal("Quarterly review", day.Event.UGCVm.Title);
            Assert.Equal(PostSocStateSdo.published, day.Event.UGCVm.State);
            Assert.Equal(day.Event.PostId, Assert.Single(calendar.SelectedDateEvents).Event.PostId);
        }

        [Fact]
        public async Task Kudos_GivenToTheColleagueFromTheirProfile_AreSentForThatKudos()
        {
            var kudosId = Guid.NewGuid();
            var colleague = new KudosUserViewModel { Id = Guid.NewGuid(), Fullname = "Ann" };
            // The navigation carries the kudos together with the colleague it is given to.
            var navigation = new KudosCreationViewModel.Navigation(new KudosViewModel(new KudosLightSdo { Id = kudosId, Name = "Thanks" }), colleague, 0);

            var paths = await ServeAsync(path => path.EndsWith($"/Kudos/{kudosId}/Give") ? Ok : null, async () =>
            {
                var creation = await AppScreens.Open<KudosCreationViewModel, KudosCreationViewModel.Navigation>(navigation);
                // The colleague passed in is the very instance listed as the recipient.
                Assert.Same(colleague, Assert.Single(creation.Users));
                creation.Comment = "Well done";
                await creation.SendCommand.ExecuteAsync();
            });

            // Exactly one Give call went out, under the kudos' own id.
            Assert.Single(paths, p => p.EndsWith($"/Kudos/{kudosId}/Give"));
        }

        [Fact]
        public async Task Forest_ShowsOurPlanters_WithNoFurtherPageBelowTen()
        {
            // Only two planters come back, so the screen offers no further page of them.
            var forest = new ForestSdo
            {
                OurStats = new ForestStatsSdo { TreesPlanted = 12, PlanterCount = 2 },
                MyStats = new ForestStatsSdo(),
                OurTimeline = new ForestTimelineSdo
                {
                    CO2OffsetTimeline = new List<object[]> { new object[] { "2026-11", 1.5 } },
                    TreesPlantedTimeline = new List<object[]> { new object[] { "2026-11", 3 } }
                },
                MyTimeline = new ForestTimelineSdo(),
                Urls = new ForestUrlsSdo { OurForestUrl = "https://forest.example/ours" },
                Planters = new List<PlanterSdo> { new() { UserId = Guid.NewGuid(), UserFullname = "Ann", Quantity = 7 }, new() { UserId = Guid.NewGuid(), UserFullname = "Bob", Quantity = 5 } },
                MyTrees = new List<TreeSdo>()
            };
            MyTreesViewModel trees = null;
            await ServeAsync(path => path.Contains("/Forest") ? Json(forest) : null,
                async () => trees = await AppScreens.Open<MyTreesViewModel, MyTreesViewModel.Navigation>(new MyTreesViewModel.Navigation(false)));

            Assert.True(trees.ShouldShowForestView);
            Assert.Equal(2, trees.ForestItemsDatas.Count);
            Assert.False(trees.HasMorePlanters);
            Assert.False(trees.ShouldDisplayMyTreesButton);
            // The chart's trees values hold just the one point from the trees timeline.
            Assert.Equal(new KeyValuePair<string, long>("2026-11", 3), Assert.Single(trees.ChartViewModel.TreesPlantedValues));
        }

        [Fact]
        public async Task WallOfFame_ListsTheBoardsTheUserCanSee()
        {
            EltariaApp.Instance.CurrentCompanyParameters.IsBadgeEnabled = true;
            var list = new WallOfFameListResponseSdo
            {
                Success = true,
                WallOfFames = new List<WallOfFameFrontSdo> { new() { WofId = Guid.NewGuid(), Name = "Top sharers" } },
                WofHome = new WallOfFameHomeFrontSdo { Name = "Wall of fame", Description = "Our best" }
            };
            WallOfFameViewModel wall = null;
            // The check with the trailing slash comes first, because any path with /WallOfFame/
            // also contains /WallOfFame, which gets an empty object.
            await ServeAsync(path => path.Contains("/WallOfFame/") ? Json(list) : path.Contains("/WallOfFame") ? "{}" : null,
                async () => wall = await AppScreens.Open<WallOfFameViewModel>());

            Assert.Equal("Top sharers", Assert.Single(wall.WallOfFames).WofName);
            Assert.Equal("Wall of fame", wall.WofTitle);
        }

        [Fact]
        public async Task Badges_WithNoBadgeWonYet_ShowTheEmptyStateUnderTheListsTitle()
        {
            ViewModelHost.Start();
            // An access token expiring an hour ahead is set on the shared API payload before
            // navigating.
            EltariaApiSecurity.Instance.CurrentApiPayload.AuthToken = new MobileToken { AccessToken = "t", Expires = DateTime.UtcNow.AddHours(1) };
            EltariaApp.Instance.CurrentCompanyParameters.IsBadgeEnabled = true;
            // Both lists come back with no category, so no badge has been won.
            using var api = new FakeWebApi().Route("GET", "/Badges/List", new { Success = true, FrontLists = new[] { new { ListTitle = "Unlocked", BadgeListByCategory = new object[0] }, new { ListTitle = "To unlock", BadgeListByCategory = new object[0] } } });
            var root = RootScreensTests.ShownRoot();

            // The screen shown, its lists loaded with no badge in either: the empty state takes the first list's title.
            await NavigationService.Instance.Navigate<BadgesViewModel>();
            // The fragment is found in the root's fragment manager, and Until waits until its view
            // model's badges are loaded.
            var screen = root.SupportFragmentManager.Fragments.OfType<BadgeFragment>().Single();
            await ViewModelHost.Until(() => screen.ViewModel.Badges != null);

            Assert.True(screen.ViewModel.HasNoBadge);
            // The text view found by that resource id carries the first list's title.
            Assert.Equal("Unlocked", screen.View.FindViewById<TextView>(2131233737).Text);
        }

        [Fact]
        public async Task Prognosis_CountsThePickInTheShares_AndTheTileMadeAgainKeepsTheWinnerAtAnEqualScore()
        {
            var (home, away) = (Guid.NewGuid(), Guid.NewGuid());
            // Picks are open: the window opened a day ago and closes in 20 hours, before the match
            // starts tomorrow, and one user already backs each side.
            var match = new PostSocMatchSdo
            {
                Match = new MatchSdo { MatchId = Guid.NewGuid(), PrognosisType = MatchPrognosisTypeSdo.TwoWay, BeginDate = DateTime.UtcNow.AddDays(1),
                    MinPronoDate = DateTime.UtcNow.AddDays(-1), MaxPronoDate = DateTime.UtcNow.AddHours(20) },
                MatchGroup = new MatchGroupSdo { Name = "Group A" },
                Participants = new List<MatchCompetitorSdo>
                {
                    new() { Participant = new ParticipantSdo { PatId = home, Name = "Home" } },
                    new() { Participant = new ParticipantSdo { PatId = away, Name = "Away" } }
                },
                PrognosisAnswers = new List<PrognosticAnswerSdo> { new() { ParticipantId = home, Users = 1 }, new() { ParticipantId = away, Users = 1 } }
            };
            var prognosis = new MatchPrognosisViewModel(match, Guid.NewGuid());

            // Every other path gets an empty object, and the returned paths show that the pick was
            // posted under the match's id.
            var paths = await ServeAsync(path => path.Contains("/Prognostics") ? Ok : "{}", () => prognosis.SetScore(2, home));

            // The pick adds a second Home answer, so 2 of 3 shows as 66 for Home and 34 for Away,
            // which together make 100.
            Assert.Equal((66, 34), (prognosis.Participant1Percentage, prognosis.Participant2Percentage));
            Assert.True(prognosis.UserChoiceIsParticipant1);
            Assert.Contains(paths, p => p.EndsWith($"/Matches/{match.Match.MatchId}/Prognostics"));

            // The tile is made again from the match the pick was sent with; the other side's score
            // brought level keeps the user's winner.
            var tile = new MatchPrognosisViewModel(match, Guid.NewGuid());
            // The choice shows before any new score, so the first pick was kept on the shared
            // match.
            Assert.True(tile.UserChoiceIsParticipant1);
            await ServeAsync(path => path.Contains("/Prognostics") ? Ok : "{}", () => tile.SetScore(2, away));
            Assert.True(tile.UserChoiceIsParticipant1);
            // Home stays Participant at 2 and Away is Loss at 2, so an equal score does not hand
            // over the win.
            Assert.Equal(new[] { (home, MatchResultTypeSdo.Participant, 2), (away, MatchResultTypeSdo.Loss, 2) },
                match.MyPrognosis.Select(p => (p.ParticipantId.Value, p.Type, p.Score.Value)));
        }

        [Fact]
        public async Task Prognosis_TheScorePickerClosedWithoutAChoice_KeepsTheScore_AndSendsNoPick()
        {
            var (home, away) = (Guid.NewGuid(), Guid.NewGuid());
            var match = new PostSocMatchSdo
            {
                Match = new MatchSdo { MatchId = Guid.NewGuid(), PrognosisType = MatchPrognosisTypeSdo.TwoWay, BeginDate = DateTime.UtcNow.AddDays(1),
                    MinPronoDate = DateTime.UtcNow.AddDays(-1), MaxPronoDate = DateTime.UtcNow.AddHours(20) },
                MatchGroup = new MatchGroupSdo { Name = "Group A" },
                Participants = new List<MatchCompetitorSdo>
                {
                    new() { Participant = new ParticipantSdo { PatId = home, Name = "Home" } },
                    new() { Participant = new ParticipantSdo { PatId = away, Name = "Away" } }
                },
                PrognosisAnswers = new List<PrognosticAnswerSdo> { new() { ParticipantId = home, Users = 1 }, new() { ParticipantId = away, Users = 1 } }
            };
            var prognosis = new MatchPrognosisViewModel(match, Guid.NewGuid());
            // A first pick of 2 for Home gives the screen a score to keep.
            await ServeAsync(path => path.Contains("/Prognostics") ? Ok : "{}", () => prognosis.SetScore(2, home));

            // The picker for the same side opened again, then closed by the user without a choice.
            var paths = await ServeAsync(path => path.Contains("/Prognostics") ? Ok : "{}", async () =>
            {
                // Not awaited yet: the command waits on the picker, which is found once shown and
                // then closed through ViewDestroy.
                var picking = prognosis.ShowParticipant1ScorePickerCommand.ExecuteAsync();
                (await AppScreens.WaitShown<GenericPickerViewModel>()).ViewDestroy();
                await picking;
            });

            // The score stays 2, and the second ServeAsync saw no Prognostics path.
            Assert.Equal(2, prognosis.Participant1Score);
            Assert.DoesNotContain(paths, p => p.Contains("/Prognostics"));
        }

        [Fact]
        public void Challenges_TheHomesChallengeBlock_OpensItsOwnChallenge()
        {
            var id = Guid.NewGuid();
            // The block's challenge id is read from the rank's ChallengeId.
            var block = new ChallengeMoblockViewModel(new ChallengeMoblockSdo { ChallengeRank = new ChallengeRankSdo { ChallengeId = id, ChallengeName = "Step count" } });

            Assert.Equal(id, block.ChallengeId);
        }

        [Fact]
        public async Task Challenges_StandInCurrentUpcomingAndEndedSections()
        {
            var current = new ChallengeSdo { Id = Guid.NewGuid(), Name = "Share week", State = ChallengeStateSdo.InProgress };
            var ended = new ChallengeSdo { Id = Guid.NewGuid(), Name = "Spring quiz", State = ChallengeStateSdo.Completed };
            ChallengesViewModel challenges = null;
            // Upcoming answers success with no list, which becomes an empty middle section.
            await ServeAsync(path =>
                    path.Contains("/challenges/current") ? Json(new UserChallengeListResponse { Success = true, PaginatedList = new[] { current } }) :
                    path.Contains("/challenges/upcoming") ? Json(new UserChallengeListResponse { Success = true }) :
                    path.Contains("/challenges/ended") ? Json(new UserChallengeListResponse { Success = true, PaginatedList = new[] { ended } }) : null,
                async () => challenges = await AppScreens.Open<ChallengesViewModel, ChallengesViewModel.Navigation>(
                    new ChallengesViewModel.Navigation(null, true, true)));

            // The sections come in the order current, upcoming, ended, each read as the names of
            // its challenges.
            Assert.Equal(new[] { new[] { "Share week" }, new string[0], new[] { "Spring quiz" } },
                challenges.ChallengesOrderedBySectionList.Select(s => s.Value.Select(c => c.Name).ToArray()));
            Assert.True(challenges.AreThereChallenges);
            // With no upcoming challenge the incoming flag is off, while challenges exist overall.
            Assert.False(challenges.AreThereIncomingChallenges);
        }

        /// <summary>
        /// Json.NET with default settings turns the data objects into the answers' bodies.
        /// </summary>
        private static string Json(object value) => JsonConvert.SerializeObject(value);
    }
}
