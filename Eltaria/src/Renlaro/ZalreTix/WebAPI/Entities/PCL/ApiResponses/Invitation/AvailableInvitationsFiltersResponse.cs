/*
 * Returns the invitation filters a client can choose from and the filter values selected by
 * default.
 */
using System.Collections.Generic;
using Eltaria.DataObject.Invitation;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.Invitation
{
    public class AvailableInvitationsFiltersResponse : ControllerResponsePcl
    {
        public IEnumerable<AvailableInvitationFilterSdo> AvailableFilters { get; set; }
        public IEnumerable<InvitationFilterValueSdo> DefaultSelectedFilters { get; set; }
    }
}
