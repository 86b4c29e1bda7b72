/*
 * Wraps the mobile app configuration in the shared controller response; Config is nullable, so
 * clients must allow for its absence.
 */
using Eltaria.DataObject.Common;
using Eltaria.DataObject.Content.Library;
using Eltaria.DataObject.Mobile;
using Eltaria.DataObject.PermissionScope;
using Eltaria.DataObject.Post;
using Eltaria.DataObject.User;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.MobileApp
{
    public class MobileAppConfigResponsePcl : ControllerResponsePcl
    {
        public MobileAppConfigSdo? Config { get; set; }
    }
}
