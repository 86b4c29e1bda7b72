/*
 * Search, paging and filter input for an invitation list; page 1 of 20 by default, with Filters
 * null unless sent.
 */
using System.Collections.Generic;
using Eltaria.DataObject.Invitation;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.Invitation
{
    public class InvitationListRequest
    {
        public string SearchQuery { get; set; }
        public int Page { get; set; } = 1;
        public int Count { get; set; } = 20;
        public IList<InvitationFilterValueSdo> Filters { get; set; }
    }
}
