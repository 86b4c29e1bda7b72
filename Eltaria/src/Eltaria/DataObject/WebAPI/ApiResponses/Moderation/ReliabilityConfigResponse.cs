/*
 * Response carrying an AutomaticReliabilityConfigSdo on top of ControllerResponsePcl's inherited
 * fields.
 */
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;
using Eltaria.DataObject.Moderation;

namespace Eltaria.DataObject.WebAPI.ApiResponses.Moderation;

public class ReliabilityConfigResponse : ControllerResponsePcl
{
    public AutomaticReliabilityConfigSdo Config { get; set; }
}
