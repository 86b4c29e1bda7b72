/*
 * Wraps one social wall widget configuration object sent for an edit.
 */
using Eltaria.DataObject.SocialWall.Widget;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequest.SocialWall
{
    public class SocialWallEditRequestPcl
    {
        public EmbedSocialWallConfigSdo SwConf { get; set; }
    }
}
