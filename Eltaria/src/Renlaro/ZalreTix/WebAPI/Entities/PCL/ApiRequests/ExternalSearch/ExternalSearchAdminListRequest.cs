/*
 * Paging input for an admin list, page 1 of 10 by default, plus a nullable ExternalSearchTypeSdo
 * filter.
 */
using Eltaria.DataObject.ExternalSearch;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.ExternalSearch
{
    public class ExternalSearchAdminListRequest
    {
        public int Page { get; set; } = 1;
        public int Count { get; set; } = 10;
        public ExternalSearchTypeSdo? Type { get; set; }
    }
}
