/*
 * Returns admin kudos categories keyed by string, plus flags for whether kudos are enabled and for
 * single-recipient mode.
 */
using System.Collections.Generic;
using Eltaria.DataObject.Kudos;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.Kudos
{
    public class KudosAdminListResponsePcl : ControllerResponsePcl
    {
        public IDictionary<string, AdminKudosCategorySdo> KudosList { get; set; }
        public bool IsKudosEnabled { get; set; }
        public bool IsSingleRecipientMode { get; set; }
    }
}
