/*
 * Carries ProfileId, UsrId and GrpId with an UpdateExisting flag for a user profile edit.
 */
using System;

namespace Eltaria.DataObject.WebAPI.ApiRequests.Profile.UserProfile
{
    public class UserProfileAdminEditRequest
    {
        public Guid ProfileId { get; set; }
        public Guid UsrId { get; set; }
        public Guid GrpId { get; set; }
        public bool UpdateExisting { get; set; }
    }
}
