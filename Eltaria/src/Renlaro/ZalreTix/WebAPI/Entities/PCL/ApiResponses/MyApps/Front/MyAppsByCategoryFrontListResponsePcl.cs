/*
 * Returns the front-end app list as category items inside the shared response.
 */
using System.Collections.Generic;
using Eltaria.DataObject.MyApps.Front;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.MyApps.Front;

public class MyAppsByCategoryFrontListResponsePcl : ControllerResponsePcl 
{
    public List<CategoryMyAppFrontListSdo> AppList { get; set; }
}
