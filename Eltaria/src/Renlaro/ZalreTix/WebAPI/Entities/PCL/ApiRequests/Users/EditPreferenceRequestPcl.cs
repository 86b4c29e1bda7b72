/*
 * Sets one preference type on or off through a boolean flag.
 */
using Eltaria.DataObject.Mail;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.Users
{
    public class EditPreferenceRequestPcl
    {
         public UserPrefTypesSdo PrefType { get; set; }
         public bool IsChecked { get; set; }
    }
}
