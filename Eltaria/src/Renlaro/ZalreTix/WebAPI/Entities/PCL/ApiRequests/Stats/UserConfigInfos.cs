/*
 * Describes a user tied to a stats configuration by identifier, first, last and full names, and
 * username.
 */
namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.Stats
{
    using System;

    public class UserConfigInfos
    {
        public Guid Id { get; set; }
        public string Firstname { get; set; }
        public string Lastname { get; set; }
        public string Fullname { get; set; }
        public string Username { get; set; }
    }
}
