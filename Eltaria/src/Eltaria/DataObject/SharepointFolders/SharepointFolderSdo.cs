/*
 * A SharePoint folder stored by the application: its own id, name, URL, drive id and item id, the
 * creator's id and names, the creation date, and an update-state guid.
 */
using System;

namespace Eltaria.DataObject.SharepointFolders
{
    public class SharepointFolderSdo
    {
        public Guid Id { get; set; }
        public string Name { get; set; }
        public string Url { get; set; }
        public string DriveId { get; set; }
        public string ItemId { get; set; }
        public Guid CreatorId { get; set; }
        public string CreatorFirstname { get; set; }
        public string CreatorLastname { get; set; }
        public DateTime CreationDate { get; set; }
        public Guid UpdateStateGuid { get; set; }
    }

}
