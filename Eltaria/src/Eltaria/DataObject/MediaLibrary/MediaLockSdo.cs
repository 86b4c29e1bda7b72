/*
 * Describes a lock on a media item: owner, scope flags, timeout and company.
 */
using System;

namespace Eltaria.DataObject.MediaLibrary
{
    public class MediaLockSdo
    {
        public Guid MediaId { get; set; }

        public Guid LockId { get; set; }

        public bool IsDeep { get; set; }

        public bool IsShared { get; set; }

        public Guid? OwnerId { get; set; }

        public DateTime TimeOutDate { get; set; }

        public Guid CompanyId { get; set; }

        /// <summary>
        /// The token is LockId in the default Guid text form, 32 hex digits with hyphens.
        /// </summary>
        public string GetLockToken()
        {
            return LockId.ToString();
        }
    }
}
