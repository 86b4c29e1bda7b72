/*
 * Plain data holder that pairs a user and company with an initial Rank and Points.
 */
using System;

namespace Eltaria.DataObject.Push.Payload
{
    public class InitializeUserRankPayloadSdo
    {
        public Guid UserId { get; set; }
        public Guid CompanyId { get; set; }
        public int Rank { get; set; }
        public int Points { get; set; }
    }
}
