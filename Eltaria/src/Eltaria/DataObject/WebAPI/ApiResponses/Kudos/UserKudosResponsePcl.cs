/*
 * Controller response returning kudos attributions as a list of UserKudosAttributionLightSdo
 * items.
 */
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;
using Eltaria.DataObject.Kudos;

using System.Collections.Generic;

namespace Eltaria.DataObject.WebAPI.ApiResponses.Kudos
{
    public class UserKudosResponsePcl : ControllerResponsePcl
    {
        public List<UserKudosAttributionLightSdo> Kudos { get; set; }
    }
}
