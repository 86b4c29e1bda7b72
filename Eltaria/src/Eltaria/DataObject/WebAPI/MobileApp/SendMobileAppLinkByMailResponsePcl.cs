/*
 * Extends the shared controller response with the user's mail address.
 */
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;

namespace Eltaria.DataObject.WebAPI.MobileApp
{
    public class SendMobileAppLinkByMailResponsePcl : ControllerResponsePcl
    {
        /// <summary>
        /// Mail de l'utilisateur
        /// </summary>
        public string Mail { get; set; }
    }
}
