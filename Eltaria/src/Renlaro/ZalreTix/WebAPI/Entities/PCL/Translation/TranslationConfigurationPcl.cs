/*
 * Wraps the translation configuration object in the shared controller response, so it travels with
 * the usual response fields.
 */
using Eltaria.DataObject.Translation;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.Translation
{
    public class TranslationConfigurationPcl : Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.ControllerResponsePcl
    {
        public TranslationConfigurationSdo Configuration { get; set; }
    }
}
