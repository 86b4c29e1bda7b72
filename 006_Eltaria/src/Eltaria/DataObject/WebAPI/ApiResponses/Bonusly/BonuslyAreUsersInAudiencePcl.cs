using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;

namespace Eltaria.DataObject.WebAPI.ApiResponses.Bonusly
{
    /// <summary>
    /// Whether the given users are in the Bonusly audience.
    /// </summary>
    public class BonuslyAreUsersInAudiencePcl : ControllerResponsePcl
    {
    }
}
