/*
 * Validation requires SearchStr to be non-blank and at least two characters long.
 */
using System.ComponentModel.DataAnnotations;

namespace Eltaria.DataObject.WebAPI.ApiRequests.MediaLibrary
{
    public class SearchUsersForFolderRequest
    {
        [Required]
        [MinLength(2)]
        public string SearchStr { get; set; }
    }
}
