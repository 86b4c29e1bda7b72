using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;

namespace Eltaria.DataObject.WebAPI.ApiResponses.Bonusly
{
    /// <summary>
    /// The Bonusly configuration of the user.
    /// </summary>
    public class BonuslyConfigResponsePcl : ControllerResponsePcl
    {
    }
}
