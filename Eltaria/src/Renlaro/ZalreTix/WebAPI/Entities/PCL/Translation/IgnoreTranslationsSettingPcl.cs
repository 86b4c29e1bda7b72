/*
 * Returns one boolean setting about ignoring translations inside the shared controller response.
 */
using Eltaria.DataObject.Translation;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.Translation
{
    public class IgnoreTranslationsSettingPcl : ApiResponses.ControllerResponsePcl
    {
        public bool Value { get; set; }
    }
}
