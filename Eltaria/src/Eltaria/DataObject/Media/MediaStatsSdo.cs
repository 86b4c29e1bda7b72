/*
 * Records one media statistics event with its media, user, device, version, type and context. Date
 * is set to the current UTC time when the object is created, unless a caller overwrites it.
 * Nullable ids are set only when that context applies. Progress is a byte, so it ranges from 0 to
 * 255.
 */
namespace Eltaria.DataObject.Media
{
    using Eltaria.DataObject.ApiClients;
    using System;

    public class MediaStatsSdo
    {
        #region Properties

        public Guid CopId { get; set; }

        public DeviceName Device { get; set; }

        public DateTime Date { get; set; } = DateTime.UtcNow;

        public Guid? MediaLibFolderId { get; set; }

        public Guid? MobileAppId { get; set; }

        public MediaStatContextSdo MediaStatContext { get; set; }

        public Guid MedId { get; set; }

        public MediaStatTypeSdo MediaStatType { get; set; }

        public Guid? PotId { get; set; }

        public byte? Progress { get; set; }

        public Guid? SacId { get; set; }

        public Guid UsrId { get; set; }

        public Guid VersionId { get; set; }

        #endregion Properties
    }
}
