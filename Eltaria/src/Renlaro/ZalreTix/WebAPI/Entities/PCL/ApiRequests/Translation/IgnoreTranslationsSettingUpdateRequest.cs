/*
 * Carries one boolean value for updating the ignore-translations setting.
 */
namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.Translation
{
    public class IgnoreTranslationsSettingUpdateRequest
    {
        public bool Value { get; set; }
    }
}
