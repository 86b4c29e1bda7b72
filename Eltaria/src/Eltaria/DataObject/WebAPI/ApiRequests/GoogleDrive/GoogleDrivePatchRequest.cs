/*
 * Patch body with a single Name, which validation requires to be non-blank.
 */
using System.ComponentModel.DataAnnotations;

namespace Eltaria.DataObject.WebAPI.ApiRequests.GoogleDrive
{
    public class GoogleDrivePatchRequest
    {
        [Required]
        public string Name { get; set; }
    }
}
