/*
 * Response carrying a ModerationConfigSdo. Its other constructors mirror the base's parameterless,
 * flag, and flag-plus-message overloads.
 */
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;
using Eltaria.DataObject.Moderation;

namespace Eltaria.DataObject.WebAPI.ApiResponses.Moderation;

public class GetModerationConfigResponse : ControllerResponsePcl
{
    public GetModerationConfigResponse() { }

    public GetModerationConfigResponse(bool s)
        : base(s) { }

    public GetModerationConfigResponse(bool s, string m)
        : base(s, m) { }

    /// <summary>
    /// Runs the base's parameterless constructor, then sets Success to true directly and stores
    /// config, which is not checked for null.
    /// </summary>
    public GetModerationConfigResponse(ModerationConfigSdo config)
    {
        Success = true;
        Config = config;
    }

    public ModerationConfigSdo Config { get; set; }
}
