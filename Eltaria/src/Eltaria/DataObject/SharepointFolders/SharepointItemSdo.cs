/*
 * A SharePoint file or folder as listed to users: name, URL, drive, item and parent ids, creator
 * and last modifier names, dates, type and MIME type, size, child count and thumbnails.
 */
using Eltaria.DataObject.WebAPI.ApiRequests.SharepointFolders;
using System;

namespace Eltaria.DataObject.SharepointFolders
{
    public class SharepointItemSdo
    {
        public string Name { get; set; }
        public string Url { get; set; }
        public string DriveId { get; set; }
        public string ItemId { get; set; }
        public string ParentItemId { get; set; }
        public string CreatorFullName { get; set; }
        /// <summary>
        /// CreationDate keeps an offset while ModifiedDate is a plain DateTime, so convert one to
        /// the other before comparing them.
        /// </summary>
        public DateTimeOffset? CreationDate { get; set; }
        public DateTime? ModifiedDate { get; set; }
        public string Type { get; set; }
        public string MimeType { get; set; }
        public long? Size { get; set; }
        public string LastModifierName { get; set; }
        public int? ChildCount { get; set; }
        public SharepointThumbnails Thumbnails { get; set; }
    }
}
