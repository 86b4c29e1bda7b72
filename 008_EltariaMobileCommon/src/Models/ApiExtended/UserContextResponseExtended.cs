using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;

namespace Eltaria.Mobile.Common.Models.ApiExtended
{
    /// <summary>
    /// The user context as the web API returns it: the user, the company, its settings.
    /// </summary>
    public class UserContextResponseExtended : UserContextResponse
    {
    }
}
