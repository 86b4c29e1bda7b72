/*
 * Controller response returning one user kudos attribution as a KudosAttributionLightSdo.
 */
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;
using Eltaria.DataObject.Kudos;

namespace Eltaria.DataObject.WebAPI.ApiResponses.Kudos
{
    public class UserKudosDetailResponsePcl : ControllerResponsePcl
    {
        public KudosAttributionLightSdo UserKudos { get; set; }
    }
}
