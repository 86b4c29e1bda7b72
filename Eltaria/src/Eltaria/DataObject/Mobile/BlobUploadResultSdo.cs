/*
 * Pairs the uploaded blob's URI with a file history id.
 */
using System;

namespace Eltaria.DataObject.Mobile
{
    public class BlobUploadResultSdo
    {
        public Uri BlobFileName { get; set; }

        public Guid FileHistoryId { get; set; }
    }
}
