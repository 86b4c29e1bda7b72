/*
 * Controller response listing kudos as KudosLightSdo items. It also has a flag for
 * single-recipient mode and an integer amount of available points.
 */
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;
using Eltaria.DataObject.Kudos;
using System.Collections.Generic;

namespace Eltaria.DataObject.WebAPI.ApiResponses.Kudos
{
    public class AssignableKudosListResponsePcl : ControllerResponsePcl
    {
        public List<KudosLightSdo> Kudos { get; set; }

        public bool IsSingleRecipientMode { get; set; }

        public int AmountBonuslyPointAvailable { get; set; }
    }
}
