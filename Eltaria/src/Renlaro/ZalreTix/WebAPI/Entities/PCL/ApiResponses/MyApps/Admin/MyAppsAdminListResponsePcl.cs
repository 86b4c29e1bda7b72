/*
 * Returns the admin app list as a list of category items in the shared response.
 */
using System.Collections.Generic;
using Eltaria.DataObject.MyApps.Admin;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.MyApps.Admin
{
    public class MyAppsAdminListResponsePcl : ControllerResponsePcl
    {
        public List<CategoryMyAppListSdo> AppList { get; set; }
    }
}
