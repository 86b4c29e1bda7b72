/*
 * Holds a UsrId and CopId pair together with the creator's identifier.
 */
using System;

namespace Eltaria.DataObject.UserOrganization
{
    public class UserOrganizationItemSdo
    {
        public Guid CreatorId { get; set; }
        public Guid UsrId { get; set; }
        public Guid CopId { get; set; }
    }
}
