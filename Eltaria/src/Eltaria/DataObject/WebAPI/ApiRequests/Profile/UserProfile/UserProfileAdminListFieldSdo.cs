/*
 * Eight values, numbered 0 to 7 by position; LastEditionDate, declared last, is 7.
 */
namespace Eltaria.DataObject.WebAPI.ApiRequests.Profile.UserProfile
{
    public enum UserProfileAdminListFieldSdo
    {
        ProfileId, ProfileName, UserId, UserFullName, GroupId, GroupName, GroupPath, LastEditionDate
    }
}
