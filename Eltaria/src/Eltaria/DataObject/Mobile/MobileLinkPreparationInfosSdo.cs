using System;

namespace Eltaria.DataObject.Mobile
{
    public class MobileLinkPreparationInfosSdo
    {
        public Guid CompanyId { get; set; }
        public Guid UsrId { get; set; }
        /// <summary>
        /// Defaults to "Eltaria" unless a branded name is set.
        /// </summary>
        public string MobileAppName { get; set; } = "Eltaria";
        public string DownloadLink { get; set; }
        public AppOsTypeEnumSdo OsType { get; set; }
        public bool IsPreview { get; set; }
    }
}
