/*
 * Deserializes JSON into the data-object model with Newtonsoft.Json and the model's custom
 * converters. The tests check how each converter picks a subtype from a "Type" member, and which
 * inputs it turns into null or into a plain base object. They also check how enum-keyed
 * dictionaries are read. Other tests cover the poll patch builder, which merges answers into one
 * operation per language and refuses conflicting operations, and the dates a temporal filter
 * yields. The rest check computed properties of cached surveys, chat participants, match prognoses
 * and wall-of-fame themes. Each test builds its own objects, so the tests share no state.
 */
using Eltaria.DataObject.Challenges.Restrictions;
using Eltaria.DataObject.Chat;
using Eltaria.DataObject.Common.PatchRequest;
using Eltaria.DataObject.Competition;
using Eltaria.DataObject.Content.PatchRequestBuilders;
using Eltaria.DataObject.Content.UserContent;
using Eltaria.DataObject.Filtering;
using Eltaria.DataObject.Invitation.MailDates;
using Eltaria.DataObject.JsonConverters.Invitations;
using Eltaria.DataObject.Moblock;
using Eltaria.DataObject.Moblock.JsonConverters;
using Eltaria.DataObject.NewsFeed;
using Eltaria.DataObject.Notifications;
using Eltaria.DataObject.Prognostic;
using Eltaria.DataObject.Questionnaire.Common;
using Eltaria.DataObject.Questionnaire.Survey;
using Eltaria.DataObject.User.DetailPage.Sections.UserFeed;
using Eltaria.DataObject.WallOfFame.Theme;
using Newtonsoft.Json;
using Xunit;

namespace Eltaria.Tests
{
    public class DataObjectTests
    {
        /// <summary>
        /// Passes the converter straight to JsonConvert, so the top-level value goes through it;
        /// the list tests below call JsonConvert themselves with the converter or with none.
        /// </summary>
        private static T Read<T>(string json, JsonConverter converter) => JsonConvert.DeserializeObject<T>(json, converter);

        [Fact]
        public void MoblockConverter_PicksTheBlockFromType_AndFillsIt()
        {
            var id = Guid.NewGuid();
            // The Guid is written into the JSON with its default string form, so the converter has
            // to parse that form back into an equal Guid for the Id assertion to hold.
            var moblock = Read<MoblockSdo>($"{{\"Type\":\"Channel\",\"Id\":\"{id}\",\"Title\":\"News\"}}", new MoblockJsonConverter());

            var channel = Assert.IsType<ChannelMoblockSdo>(moblock);
            Assert.Equal(id, channel.Id);
            Assert.Equal("News", channel.Title);
        }

        /// <summary>
        /// Each case expects null rather than an exception: a type named by the enum that has no
        /// class, a numeric string outside the enum, a name the enum lacks, and an object with no
        /// Type member at all.
        /// </summary>
        [Theory]
        [InlineData("{\"Type\":\"Other\"}")]
        [InlineData("{\"Type\":\"Campaign\"}")]
        [InlineData("{\"Type\":\"99\"}")]
        [InlineData("{\"Type\":\"Unknown\"}")]
        [InlineData("{\"Title\":\"no type\"}")]
        public void MoblockConverter_GivesNull_ForBlocksWithoutClass_NumbersOutsideTheEnum_AndUnknownTypes(string json)
        {
            Assert.Null(Read<MoblockSdo>(json, new MoblockJsonConverter()));
        }

        [Fact]
        public void InvitationMailSendingDateConverter_MapsEachSending_AndNoneOrNumbersToNull()
        {
            var converter = new InvitationMailSendingDateConverter();

            var first = Read<InvitationMailSendingDateSdo>("{\"Type\":\"FirstSending\",\"SendingDate\":\"2024-03-01T10:00:00Z\"}", converter);
            Assert.IsType<InvitationFirstSendingDateSdo>(first);
            // Converting back with ToUniversalTime makes the comparison hold whatever DateTimeKind
            // Json.NET gives the parsed value of the Z-suffixed string.
            Assert.Equal(new DateTime(2024, 3, 1, 10, 0, 0, DateTimeKind.Utc), first.SendingDate.ToUniversalTime());
            Assert.IsType<InvitationIntermediateSendingDateSdo>(Read<InvitationMailSendingDateSdo>("{\"Type\":\"IntermediateSending\"}", converter));
            Assert.IsType<InvitationLastSendingDateSdo>(Read<InvitationMailSendingDateSdo>("{\"Type\":\"LastSending\"}", converter));
            // The numeric string "3" is expected to map to the reminder sending, so this converter
            // accepts enum values by number as well as by name.
            Assert.IsType<InvitationReminderSendingDateSdo>(Read<InvitationMailSendingDateSdo>("{\"Type\":\"3\"}", converter));

            // None gives null like an out-of-range number, and the all-lowercase name also gives
            // null, so name matching is case-sensitive for this converter.
            Assert.Null(Read<InvitationMailSendingDateSdo>("{\"Type\":\"None\"}", converter));
            Assert.Null(Read<InvitationMailSendingDateSdo>("{\"Type\":\"12\"}", converter));
            Assert.Null(Read<InvitationMailSendingDateSdo>("{\"Type\":\"firstsending\"}", converter));
        }

        [Fact]
        public void ChallengeRestrictionConverter_GivesAPlainRestriction_ForAnUnknownType()
        {
            // Three shapes go through the restriction converter: a known name, a bare number and
            // an object with no Type. Only the first gets a subclass, and the other two fall back
            // to the base type instead of null.
            var restrictions = JsonConvert.DeserializeObject<List<ChallengeRestrictionSdo>>(
                "[{\"Type\":\"Mobile\"},{\"Type\":42},{}]", new Eltaria.DataObject.JsonConverters.Challenges.ChallengeRestrictionConverter());

            Assert.IsType<ChallengeMobileRestrictionSdo>(restrictions[0]);
            Assert.IsType<ChallengeRestrictionSdo>(restrictions[1]);
            Assert.IsType<ChallengeRestrictionSdo>(restrictions[2]);
        }

        [Fact]
        public void UserFeedItems_ReadBackAsTheirSubtypes_MentionsAsPosts_UnknownAsNull()
        {
            var postId = Guid.NewGuid();
            // No converter is passed here, so the subtype choice comes from how UserFeedItemSdo
            // itself is set up for Json.NET rather than from this call.
            var items = JsonConvert.DeserializeObject<List<UserFeedItemSdo>>(
                $"[{{\"Type\":\"Share\",\"PostId\":\"{postId}\"}},{{\"Type\":\"Mention\"}},{{\"Type\":\"Comment\"}},{{\"Type\":\"42\"}}]");

            Assert.Equal(postId, Assert.IsType<ShareUserFeedItemSdo>(items[0]).GetPostId());
            // A Mention is read as a PostUserFeedItemSdo but keeps Mention as its Type, so code
            // that must tell mentions from posts has to check Type and not the runtime class.
            Assert.Equal(UserFeedItemTypeSdo.Mention, Assert.IsType<PostUserFeedItemSdo>(items[1]).Type);
            Assert.IsType<CommentFeedItemSdo>(items[2]);
            // The unknown numeric type leaves a null entry in place rather than being dropped, so
            // the list still holds four elements.
            Assert.Null(items[3]);
        }

        [Fact]
        public void ClickActionMetadata_SkipsKeysTheEnumDoesNotName()
        {
            // Three keys are given: one matching an enum name, one the enum lacks, and one that
            // differs from an enum name only in case.
            var action = JsonConvert.DeserializeObject<ClickActionSdo>("{\"Metadatas\":{\"PostId\":\"p1\",\"NotAKey\":\"x\",\"commentid\":\"c1\"}}");

            // A count of 2 shows that the unknown key is skipped while "commentid" is matched to
            // CommentId regardless of case.
            Assert.Equal(2, action.Metadatas.Count);
            Assert.Equal("p1", action.Metadatas[ClickActionMetadataKeys.PostId]);
            Assert.Equal("c1", action.Metadatas[ClickActionMetadataKeys.CommentId]);
        }

        [Fact]
        public void PollPatchBuilder_GathersAnswersOfALanguageInOneOperation_AndBuildDetachesTheRequest()
        {
            var builder = new PatchUserPollContentCreationBuilderSdo();
            // Two French answers and one English answer: the builder is expected to merge
            // same-language answers, giving two operations with French first because it was added
            // first.
            builder.AddAnswerByLanguage("fr", "Oui").AddAnswerByLanguage("fr", "Non").AddAnswerByLanguage("en", "Yes");

            var request = builder.Build();

            Assert.Equal(UserContentCreationDiscriminatorSdo.Poll, request.UserContentDiscriminator);
            Assert.Equal(2, request.Operations.Count);
            var fr = request.Operations[0];
            Assert.Equal(OperationName.Add, fr.Op);
            // The path selects the contents entry whose language equals fr and targets its answers
            // array.
            Assert.Equal("contents[language eq fr].answers", fr.Path.ToString());
            // The operation value is a JSON string; deserializing it shows both French answers
            // kept in the order they were added.
            Assert.Equal(new[] { "Oui", "Non" }, JsonConvert.DeserializeObject<string[]>(fr.Value));
            // A second Build on the same builder yields no operations, so Build empties the
            // builder's pending list and a reused builder does not send the same operations again.
            Assert.Empty(builder.Build().Operations);
        }

        [Fact]
        public void PatchBuilder_RefusesConflictingOperations()
        {
            var builder = new PatchUserPollContentCreationBuilderSdo();
            // Once the channel ids are replaced, adding one or removing all is refused with
            // InvalidOperationException.
            builder.ReplaceChannelIds(new[] { Guid.NewGuid() });
            Assert.Throws<InvalidOperationException>(() => builder.AddChannelId(Guid.NewGuid()));
            Assert.Throws<InvalidOperationException>(() => builder.RemoveAllChannelIds());

            var removing = new PatchUserPollContentCreationBuilderSdo();
            // A remove-all likewise rules out a later removal of a single id.
            removing.RemoveAllChannelIds();
            Assert.Throws<InvalidOperationException>(() => removing.RemoveChannelId(Guid.NewGuid()));

            var answers = new PatchUserPollContentCreationBuilderSdo();
            // Replacing the French answers rules out adding to French, while the English add on
            // the next lines still succeeds, so answer conflicts are tracked per language.
            answers.ReplaceAnswersByLanguage("fr", new[] { "A" });
            Assert.Throws<InvalidOperationException>(() => answers.AddAnswerByLanguage("fr", "B"));
            answers.AddAnswerByLanguage("en", "B");
            // With answers already replaced and added, removing an answer by position is refused.
            Assert.Throws<InvalidOperationException>(() => answers.RemoveAnswerByPosition(0));
        }

        [Fact]
        public void GraphDates_OfYesterday_RunNewestFirst_LikeTheOtherFilters()
        {
            var today = DateTime.UtcNow.Date;

            // Yesterday is expected to give two dates, today first and then the day before, both
            // at midnight as taken from DateTime.UtcNow.Date.
            Assert.Equal(new[] { today, today.AddDays(-1) }, TemporalFilterTypeSdo.Yesterday.GetGraphDateList());
        }

        [Fact]
        public void DynamicNotification_ReadsBackAsDynamic_NotAsSupportMyCause()
        {
            var notification = JsonConvert.DeserializeObject<Notification>("{\"TypeNotif\":\"Dynamic\"}");

            // The string "Dynamic" has to map to its own enum member. Checking that it differs
            // from SupportMyCause, and that StringEnumConverter writes "Dynamic" back, covers the
            // round trip by name.
            Assert.NotEqual(Notification.NotificationType.SupportMyCause, notification.TypeNotif);
            Assert.Contains("\"Dynamic\"", JsonConvert.SerializeObject(notification, new Newtonsoft.Json.Converters.StringEnumConverter()));
        }

        [Fact]
        public void CachedSurvey_GivesEachUserTheTextsOfTheirLanguage_WithoutChangingWhatAnotherGot()
        {
            // Builds one localized text entry for a culture name.
            SurveyCachedContentSdo Content(string culture, string text) => new SurveyCachedContentSdo { CultureName = culture, Text = text };
            var survey = new SurveyInfoCachedSdo
            {
                QuestionList = new List<QuestionCachedInfoSdo>(),
                PropositionInfos = new PropositionInfoCachedSdo
                {
                    ContentList = new List<SurveyCachedContentSdo> { Content("fr", "Votre idée"), Content("en", "Your idea") },
                    CategoryCachedList = new List<CategoryInfoCachedSdo>
                    {
                        new CategoryInfoCachedSdo { ContentList = new List<SurveyCachedContentSdo> { Content("fr", "Vélo"), Content("en", "Bike") } }
                    }
                }
            };

            // The French admin object is taken before the English call. The final assertion then
            // expects that the later call did not overwrite texts already handed out.
            var french = survey.GetAdminSdo(new List<string> { "fr" }, null).MandatoryInfos;
            survey.GetAdminSdo(new List<string> { "en" }, null);

            // TextPlaceholder comes from the proposition's contents and each category's Text from
            // its own content list, both in the requested culture.
            Assert.Equal(("Votre idée", "Vélo"), (french.TextPlaceholder, french.CategoryList[0].Text));
        }

        [Fact]
        public void ChatParticipant_WhoJoinedAndNeverLeft_IsConnected()
        {
            // A join with no leave date counts as connected, and a leave later than the last join
            // counts as disconnected.
            Assert.True(new ChatRoomParticipantSdo { LastJoinDate = DateTime.UtcNow }.IsConnected);
            Assert.False(new ChatRoomParticipantSdo { LastJoinDate = DateTime.UtcNow.AddHours(-1), LastLeaveDate = DateTime.UtcNow }.IsConnected);
        }

        [Fact]
        public void MatchPick_IsNotGood_WhileThePickedWinnerHasNoParticipationYet()
        {
            var winner = Guid.NewGuid();
            // The prognosis names the only competitor as winner, but that competitor carries just
            // its participant id with no result, so the pick must not count as good.
            var match = new PostSocMatchSdo
            {
                Participants = new List<MatchCompetitorSdo> { new MatchCompetitorSdo { Participant = new ParticipantSdo { PatId = winner } } },
                MyPrognosis = new List<PrognosticSdo> { new PrognosticSdo { ParticipantId = winner, Type = MatchResultTypeSdo.Win } }
            };

            Assert.False(match.IsMyPrognosisGood);
        }

        [Fact]
        public void WallOfFameDiagonalBlueTheme_CardTextDiffersFromTheCardBackground()
        {
            // ColorTranslator.FromHtml turns the theme's hexadecimal colour strings into
            // System.Drawing colours.
            var theme = WofThemeKeyMapperSdo.GetTheme("diagonal-blue", new WofThemeMappingParamsSdo { GetColorFromHexaFunc = System.Drawing.ColorTranslator.FromHtml });

            Assert.NotEqual(theme.CardBackColor, theme.CardTextColor);
        }
    }
}
