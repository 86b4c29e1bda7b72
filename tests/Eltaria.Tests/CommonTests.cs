/*
 * Checks two pure helpers: the mention parser, which swaps mention markup for the plain name and
 * records where each name lands in the rewritten text, and the query parameters of a leave-room
 * request, whose user ids are joined with commas.
 */
using Eltaria.DataObject.WebAPI.ApiRequests.Chat;
using Eltaria.Mobile.Client.Extensions.Chat;
using Eltaria.Mobile.Common.Utilities.TextParsers.Models.Mention;
using Xunit;

namespace Eltaria.Tests
{
    public class CommonTests
    {
        [Fact]
        public void MentionParser_ReplacesEachMentionByItsName_AndPlacesItInTheRewrittenText()
        {
            var ann = Guid.NewGuid();
            var bob = Guid.NewGuid();

            // Worked example: "Hi " takes 3 characters, so Ann Lee starts at 3, and "Hi Ann Lee
            // and " takes 3 + 7 + 5 = 15, so Bob starts at 15, both counted in the rewritten text.
            Assert.True(new MentionParser().TryParseText($"Hi @[Ann Lee](user:{ann}) and @[Bob](user:{bob})!", out var result));

            Assert.Equal("Hi Ann Lee and Bob!", result.ParsedString);
            Assert.Equal(new[] { (3, "Ann Lee", ann), (15, "Bob", bob) },
                result.Mentions.Select(m => (m.StartIndex, m.UserFullname, m.UserId)));
            // A bare @ without the bracket-and-parenthesis form is no mention; the parser returns
            // false and sets the result to null.
            Assert.False(new MentionParser().TryParseText("no mention @here", out result));
            Assert.Null(result);
        }

        [Fact]
        public void LeaveRoomRequest_SendsItsUserIds_SeparatedByCommas()
        {
            var ann = Guid.NewGuid();
            var bob = Guid.NewGuid();

            // The ids go under the lower-case key userids, in the order given.
            var query = new LeaveRoomRequest { UserIds = new[] { ann, bob } }.AsQueryParameters();

            Assert.Equal($"{ann},{bob}", query["userids"]);
        }
    }
}
