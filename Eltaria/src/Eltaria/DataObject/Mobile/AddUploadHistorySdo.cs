/*
 * Carries one file upload: admin and app ids, original file name, raw bytes and app store country.
 */
using System;

namespace Eltaria.DataObject.Mobile
{
    public class AddUploadHistorySdo
    {
        public Guid AdminId { get; set; }

        public Guid AppId { get; set; }

        public string OriginalName { get; set; }

        public byte[] Data { get; set; }

        public string AppStoreCountry { get; set; }
    }
}
