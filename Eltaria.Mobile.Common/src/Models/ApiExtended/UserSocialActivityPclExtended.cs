using Eltaria.DataObject.User.Activity;

namespace Eltaria.Mobile.Common.Models.ApiExtended
{
    /// <summary>
    /// The user's social activity as the web API returns it.
    /// </summary>
    public class UserSocialActivityPclExtended : UserSocialActivitySdo
    {
    }
}
