/*
 * Carries the single MarkReadPost flag to save in a user profile.
 */
namespace Eltaria.DataObject.WebAPI.ApiRequests.UserProfile
{
    public class SaveMarkReadPostRequest
    {
        public bool MarkReadPost { get; set; }
    }
}
