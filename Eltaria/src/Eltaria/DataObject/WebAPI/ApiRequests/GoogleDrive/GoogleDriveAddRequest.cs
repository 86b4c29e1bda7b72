/*
 * Request body for adding Google Drive items: validation requires a non-empty Items list, and
 * every item needs non-blank Id and Name strings.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Eltaria.DataObject.WebAPI.ApiRequests.GoogleDrive
{
    public class GoogleDriveAddRequest
    {
        [Required]
        [MinLength(1)]
        public List<GoogleDriveAddItem> Items { get; set; }
    }

    public class GoogleDriveAddItem
    {
        [Required]
        public string Id { get; set; }
        [Required]
        public string Name { get; set; }
    }
}
