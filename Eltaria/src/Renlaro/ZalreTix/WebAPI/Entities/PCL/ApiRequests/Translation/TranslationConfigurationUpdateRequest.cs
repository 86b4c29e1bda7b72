/*
 * Turns one translation type's configuration flag on or off through a boolean value.
 */
namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.Translation
{
    using Eltaria.DataObject.Translation;

    public class TranslationConfigurationUpdateRequest
    {
        public TranslationTypeSdo Type { get; set; }
        public bool Value { get; set; }
    }
}
