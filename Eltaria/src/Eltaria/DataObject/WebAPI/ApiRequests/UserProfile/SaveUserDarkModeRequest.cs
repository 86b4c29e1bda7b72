/*
 * Carries the single flag that saves the user's dark mode choice.
 */
namespace Eltaria.DataObject.WebAPI.ApiRequests.UserProfile
{
    public class SaveUserDarkModeRequest
    {
        public bool UseDarkMode { get; set; }
    }
}
