/*
 * Three size-keyed thumbnail strings default to empty, yet Required rejects empty or blank
 * strings, so validation passes only once all three are set.
 */
using System.ComponentModel.DataAnnotations;

namespace Eltaria.DataObject.WebAPI.ApiRequests.GoogleDrive
{
    public class GoogleDriveThumbnails
    {
        [Required]
        public string Small { get; set; } = string.Empty;
        [Required]
        public string Medium { get; set; } = string.Empty;
        [Required]
        public string Large { get; set; } = string.Empty;
    }
}
