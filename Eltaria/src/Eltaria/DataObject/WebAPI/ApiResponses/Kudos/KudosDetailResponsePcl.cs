/*
 * Controller response returning the details of one kudos as a KudosSdo.
 */
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;
using Eltaria.DataObject.Kudos;

namespace Eltaria.DataObject.WebAPI.ApiResponses.Kudos
{
    public class KudosDetailResponsePcl : ControllerResponsePcl
    {
        public KudosSdo Kudos { get; set; }
    }
}
