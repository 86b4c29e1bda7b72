using System;
using Eltaria.DataObject.Media;

namespace Eltaria.DataObject.WebAPI.ApiRequests.MediaLibrary
{
    /// <summary>
    /// Sharepoint folder to media request.
    /// </summary>
    public class SharepointFolderToMediaRequest
    {
        /// <summary>
        /// Media id
        /// </summary>
        /// <value>
        /// Media identifer.
        /// </value>
        public Guid Id { get; set; }

        /// <summary>
        /// Name of the folder
        /// </summary>
        /// <value>
        /// Folder name.
        /// </value>
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the URL of the folder.
        /// </summary>
        /// <value>
        /// The URL.
        /// </value>
        public string Url { get; set; }
        /// <summary>
        /// The Id of the folder's Drive
        /// </summary>
        /// <value>
        /// Drive id.
        /// </value>
        public string DriveId { get; set; }
        /// <summary>
        /// Gets or sets the folder identifier
        /// </summary>
        /// <value>
        /// Folder item id.
        /// </value>
        public string ItemId { get; set; }
        /// <summary>
        /// Gets or sets the creator identifier.
        /// </summary>
        /// <value>
        /// Creator user id.
        /// </value>
        public Guid CreatorId { get; set; }
        /// <summary>
        /// Creator firstname
        /// </summary>
        /// <value>
        /// Creator first name.
        /// </value>
        public string CreatorFirstname { get; set; }
        /// <summary>
        /// Creator lastname
        /// </summary>
        /// <value>
        /// Creator last name.
        /// </value>
        public string CreatorLastname { get; set; }
        /// <summary>
        /// Get or sets the creation date of the folder
        /// </summary>
        /// <value>
        /// Creation date.
        /// </value>
        public DateTime CreationDate { get; set; }

        /// <summary>
        /// Gets or sets the type of the folder
        /// </summary>
        /// <value>
        /// Media style.
        /// </value>
        public MediaStyleSdo Type { get; set; }

        /// <summary>
        /// Gets or sets the update state unique identifier.
        /// </summary>
        /// <value>
        /// The update state unique identifier.
        /// </value>
        public Guid UpdateStateGuid { get; set; }
    }
}
