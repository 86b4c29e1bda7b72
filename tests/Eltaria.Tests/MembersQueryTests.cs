/*
 * Checks the query strings built from request models: a members list request yields one entry,
 * keyed by the empty string, holding the whole query in a fixed order of paging, search term,
 * sorting pair and indexed filters, and a search term is URL-escaped.
 */
using Eltaria.DataObject.User.MembersDirectory;
using Eltaria.Mobile.Client.Extensions.Search;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Search.Models.ModelBinding;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.Users;
using Xunit;

namespace Eltaria.Tests
{
    public class MembersQueryTests
    {
        [Fact]
        public void MembersQuery_PutsPagingFirst_ThenSortingPair_ThenIndexedFilters()
        {
            var request = new MembersListRequest
            {
                Page = 2,
                Count = 20,
                SearchTerm = "ann",
                Sorting = new MembersSortValueSdo { Field = MembersSortValueFieldSdo.LastActivity, Descending = true },
                Filters = new List<MembersFilterValueSdo>
                {
                    new MembersFilterValueSdo { Type = MembersFilterValueTypeSdo.Group, Value = "g1" },
                    new MembersFilterValueSdo { Type = MembersFilterValueTypeSdo.Status, SubType = MembersFilterValueSubTypeSdo.Administrators },
                },
            };

            var query = request.AsQueryParameters();

            // Sorting field goes by name while filter type and subType go by number; each filter
            // writes only the value or subType it sets.
            Assert.Equal(
                "page=2&count=20&searchTerm=ann&sorting[field]=LastActivity&sorting[descending]=True"
                + "&filters[0][type]=0&filters[0][value]=g1&filters[1][type]=1&filters[1][subType]=1",
                Assert.Single(query).Value);
            // With nothing set, only the defaults page 1 and count 50 are written.
            Assert.Equal("page=1&count=50", new MembersListRequest().AsQueryParameters()[string.Empty]);
        }

        [Fact]
        public void SearchQuery_SendsATermWithAnAmpersandWhole()
        {
            var query = new SearchRequestModelBinding { Term = "R&D", Page = 1, Count = 20 }.AsQueryParameters();

            // The ampersand becomes %26, so the term is not split into a second parameter.
            Assert.StartsWith("term=R%26D&page=1&", query);
        }
    }
}
