/*
 * Result of building a share link: a success flag, the link and code, a nullable PscId, an IsPayo
 * flag, a company-share flag and a daily-limit flag.
 */
using System;

namespace Eltaria.DataObject.Share
{
    public class ShareLinkInfosSdo
    {
        public ShareLinkInfosSdo() { }

        public bool IsSuccessFull { get; set; }
        public string Link { get; set; }
        public string Code { get; set; }
        public bool IsPayo { get; set; }
        public Guid? PscId { get; set; }
        public bool IsCompanyShare { get; set; }
        public bool IsDailyLimitReached { get; set; }
    }
}
