/*
 * A drive file or folder with its location and its parent's location, the creator and last
 * modifier, and size and creation date. It also has optional media dimensions and duration, and a
 * MIME type used to classify it.
 */
using System;

namespace Eltaria.DataObject.SharepointFolders
{
    public class DriveItemSdo
    {
        public string Name { get; set; }
        public string Description { get; set; }
        public BasicDriveInfo Data { get; set; }
        public BasicDriveInfo ParentData { get; set; }
        public BasicUserInfo Creator { get; set; }

        public long? Size { get; set; }
        public BasicUserInfo LastModifiedBy { get; set; }
        public DateTime? CreationDate { get; set; }
        public int? Width { get; set; }
        public int? Height { get; set; }
        public long? Duration { get; set; }
        public string MimeType { get; set; }

        /// <summary>
        /// Each media flag is false for a null MimeType and otherwise tests the type prefix
        /// case-sensitively: "image/png" gives IsImage true, but "Image/png" does not.
        /// </summary>
        public bool IsImage => MimeType == null ? false : MimeType.StartsWith("image/");
        public bool IsVideo => MimeType == null ? false : MimeType.StartsWith("video/");
        public bool IsAudio => MimeType == null ? false : MimeType.StartsWith("audio/");

    }

}
