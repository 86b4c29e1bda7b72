/*
 * Admin response that wraps one share configuration. The item is set only through the constructor,
 * which passes true to the base controller response.
 */
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;

namespace Eltaria.DataObject.ShareCMS.Admin.Responses
{
    public class AdminGetShareCmsResponseSdo : ControllerResponsePcl
    {
        public ShareCmsSdo Item { get; }

        public AdminGetShareCmsResponseSdo(ShareCmsSdo item) : base(true)
        {
            Item = item;
        }
    }
}
