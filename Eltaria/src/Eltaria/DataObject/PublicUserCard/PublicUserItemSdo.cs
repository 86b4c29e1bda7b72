/*
 * One row of the public user list: the card id and status, the agent and the admin as light user
 * records, and the import and last update times.
 */
using Eltaria.DataObject.User;
using System;

namespace Eltaria.DataObject.PublicUserCard
{
    public class PublicUserItemSdo
    {
        public Guid Id { get; set; }
        public PublicUserCardStatusSdo Status { get; set; }
        public UserLightSdo Agent { get; set; }
        public DateTime ImportDate { get; set; }
        public UserLightSdo Admin { get; set; }
        public DateTime LastUpdateDate { get; set; }
    }
}
