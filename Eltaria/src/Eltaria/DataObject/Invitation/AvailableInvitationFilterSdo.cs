using System.Collections.Generic;

namespace Eltaria.DataObject.Invitation
{
    /// <summary>
    /// A filter of the invitation list, with the values it offers.
    /// </summary>
    public class AvailableInvitationFilterSdo
    {
        public string Label { get; set; }
        public IEnumerable<InvitationAvailableFilterItemSdo> AvailableFilters { get; set; }
    }
}
