using Eltaria.DataObject.Media;
using System.Collections.Generic;

namespace Eltaria.DataObject.WebAPI.ApiRequests.MediaLibrary.OneDrive
{
    /// <summary>
    /// OneDrive file to media request.
    /// </summary>
    public class OneDriveFileToMediaRequest
    {
        /// <summary>
        /// One Drive id
        /// </summary>
        /// <value>
        /// Id.
        /// </value>
        public string Id { get; set; }
        /// <summary>
        /// Name of the file
        /// </summary>
        /// <value>
        /// File name.
        /// </value>
        public string Name { get; set; }
        /// <summary>
        /// File URL
        /// </summary>
        /// <value>
        /// Url.
        /// </value>
        public string Context { get; set; }
        /// <summary>
        /// File Etag
        /// </summary>
        /// <value>
        /// Etag.
        /// </value>
        public string Etag { get; set; }
        /// <summary>
        /// Parent reference 
        /// </summary>
        /// <value>
        /// The parent reference.
        /// </value>
        public OneDriveParentReference ParentReference { get; set; }
        /// <summary>
        /// Sharepoint informations
        /// </summary>
        /// <value>
        /// The sharepoint ids.
        /// </value>
        public OneDriveSharepointIds SharepointIds { get; set; }
        /// <summary>
        /// Gets or sets the type of the file
        /// </summary>
        /// <value>
        /// Media style.
        /// </value>
        public MediaStyleSdo Type { get; set; }
    }

    /// <summary>
    /// OneDriver Drive info.
    /// </summary>
    public class OneDriveParentReference
    {
        /// <summary>
        /// OneDrive id
        /// </summary>
        /// <value>
        /// Id.
        /// </value>
        public string Id { get; set; }
        /// <summary>
        /// OneDrive Drive id (parent)
        /// </summary>
        /// <value>
        /// Drive identifier.
        /// </value>
        public string DriveId { get; set; }
        /// <summary>
        /// OneDrive drive type
        /// </summary>
        /// <value>
        /// Drive type.
        /// </value>
        public string DriveType { get; set; }
        /// <summary>
        /// OneDrive path
        /// </summary>
        /// <value>
        /// Path.
        /// </value>
        public string Path { get; set; }
        /// <summary>
        /// Sharepoint ids
        /// </summary>
        /// <value>
        /// Sharepoint ids.
        /// </value>
        public OneDriveSharepointIds SharepointIds { get; set; }
    }

    /// <summary>
    /// OneDrive SharepointIds.
    /// </summary>
    public class OneDriveSharepointIds
    {
        /// <summary>
        /// OneDrive ListId
        /// </summary>
        /// <value>
        /// List identifier.
        /// </value>
        public string ListId { get; set; }
        /// <summary>
        /// OneDrvie ListItemUniqueId
        /// </summary>
        /// <value>
        /// List item unique identifier.
        /// </value>
        public string ListItemUniqueId { get; set; }
        /// <summary>
        /// OneDrive SiteId
        /// </summary>
        /// <value>
        /// Site identifier.
        /// </value>
        public string SiteId { get; set; }
        /// <summary>
        /// OneDrive SiteURM
        /// </summary>
        /// <value>
        /// The URL of the site.
        /// </value>
        public string siteUrl { get; set; }
        /// <summary>
        /// OneDrive WebId
        /// </summary>
        /// <value>
        /// The web identifier.
        /// </value>
        public string WebId { get; set; }
        /// <summary>
        /// OneDrive TenantId
        /// </summary>
        /// <value>
        /// The tenant identifier.
        /// </value>
        public string TenantId { get; set; }
        /// <summary>
        /// OneDrive ListItemId
        /// </summary>
        /// <value>
        /// The list item identifier.
        /// </value>
        public int ListItemId { get; set; }
    }
}
