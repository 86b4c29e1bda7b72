using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;

namespace Eltaria.Mobile.Common.Models.ApiExtended
{
    /// <summary>
    /// The user context (the user, the company, its settings) and whether it was read from the
    /// cache rather than from the web API.
    /// </summary>
    public class UserContextResponseExtended
    {
        public UserContextResponse UserContextResponse { get; set; }

        public bool FromCache { get; set; }
    }
}
