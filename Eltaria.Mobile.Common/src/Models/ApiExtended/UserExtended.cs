using Eltaria.DataObject.User;

namespace Eltaria.Mobile.Common.Models.ApiExtended
{
    /// <summary>
    /// A user as the search API returns it.
    /// </summary>
    public class UserExtended : UserSdo
    {
    }
}
