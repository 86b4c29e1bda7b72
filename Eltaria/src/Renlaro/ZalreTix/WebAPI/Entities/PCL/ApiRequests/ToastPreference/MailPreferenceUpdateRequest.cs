/*
 * Carries the list of mail preference entries sent in one update request.
 */
namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.ToastPreference
{
    using System.Collections.Generic;

    public class MailPreferenceUpdateRequest
    {
        public List<Eltaria.DataObject.Mail.MailPreferenceEntrySdo> Preferences { get; set; }
    }
}
