/*
 * Holds the current user's names and profile picture id, each nullable.
 */
using System;

namespace Eltaria.DataObject.WebAPI.ApiResponses.User
{
    public class MeResponse
    {
        public string? Firstname { get; set; }
        public string? Lastname { get; set; }
        public Guid? ProfilePictureId { get; set; }
    }
}
