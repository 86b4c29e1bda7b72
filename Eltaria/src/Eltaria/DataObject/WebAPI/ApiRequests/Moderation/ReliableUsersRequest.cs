/*
 * Search query with paging that defaults to page 1 of 20 items.
 */
namespace Eltaria.DataObject.WebAPI.ApiRequests.Moderation
{
    public class ReliableUsersRequest
    {
        public string SearchQuery { get; set; }

        public int Page { get; set; } = 1;

        public int Count { get; set; } = 20;
    }
}
