/*
 * Carries only a country code for the mobile link mail request.
 */
namespace Eltaria.DataObject.WebAPI.MobilesUpdate
{
    public class SendMobileLinkByMailRequest
    {
        public string CountryCode { get; set; }
    }
}
