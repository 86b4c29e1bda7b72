/*
 * Delete request whose Items strings must form a non-null list holding at least one entry.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Eltaria.DataObject.WebAPI.ApiRequests.GoogleDrive
{
    public class GoogleDriveDeleteRequest
    {
        [Required]
        [MinLength(1)]
        public List<string> Items { get; set; }
    }
}
