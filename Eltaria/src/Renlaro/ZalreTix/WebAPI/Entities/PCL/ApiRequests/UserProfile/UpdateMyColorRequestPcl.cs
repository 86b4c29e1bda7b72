/*
 * Carries a single color code string for the current user's profile.
 */
using Eltaria.DataObject.Company;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.UserProfile
{
    public class UpdateMyColorRequestPcl
    {
        public string ColorCode { get; set; }
    }
}
