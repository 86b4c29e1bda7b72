using System.Collections.Generic;
using Eltaria.DataObject.WallOfFame.Home;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;

namespace Eltaria.DataObject.WallOfFame.Api
{
    /// <summary>
    /// The walls of fame the user can see.
    /// </summary>
    public class WallOfFameListResponseSdo : ControllerResponsePcl
    {
        public List<WallOfFameFrontSdo> WallOfFames { get; set; }
        public WallOfFameHomeFrontSdo WofHome { get; set; }
    }
}
