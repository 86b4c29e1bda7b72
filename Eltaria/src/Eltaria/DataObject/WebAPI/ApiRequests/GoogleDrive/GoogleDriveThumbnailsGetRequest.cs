/*
 * Carries the media items to fetch Google Drive thumbnails for; the list may be null.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Eltaria.DataObject.SharepointFolders.Thumbnails;

namespace Eltaria.DataObject.WebAPI.ApiRequests.GoogleDrive
{
	public class GoogleDriveThumbnailsGetRequest
	{
		public List<MediaThumbnailSdo>? List { get; set; }
	}
}
