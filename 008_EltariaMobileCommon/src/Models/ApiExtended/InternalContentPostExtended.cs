using Renlaro.ZalreTix.WebAPI.Entities.PCL.Posts;

namespace Eltaria.Mobile.Common.Models.ApiExtended
{
    /// <summary>
    /// An internal content post as the web API returns it.
    /// </summary>
    public class InternalContentPostExtended : InternalContentPost
    {
    }
}
