/*
 * Sends an OpenEltaria key and gets back a success flag, a message and the access form
 * customization infos.
 */
namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.Authentication
{
    public class OpenEltariaRequest
    {
        public string OpenEltariaKey { get; set; }
    }

    public class OpenEltariaResponse
    {
        public bool Success { get; set; }

        public string Message { get; set; }

        public Eltaria.DataObject.AuthAndRegister.AccessFormsCustomizationInfosSdo Infos { get; set; }
    }
}
