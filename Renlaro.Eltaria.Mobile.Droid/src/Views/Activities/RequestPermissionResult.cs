/*
 * Holds one permission-request result: its request code, the requested permissions and their grant
 * results.
 */
using Android.Content.PM;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Activities
{
    public class RequestPermissionResult
    {
        public int RequestCode { get; set; }
        public string[] Permissions { get; set; }
        public Permission[] GrantResults { get; set; }
    }
}
