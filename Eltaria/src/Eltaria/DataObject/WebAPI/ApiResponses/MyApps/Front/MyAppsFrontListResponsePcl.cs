/*
 * Response carrying a list of MyAppFrontSdo on top of ControllerResponsePcl's inherited fields.
 */
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;
using Eltaria.DataObject.MyApps.Front;
using System.Collections.Generic;

namespace Eltaria.DataObject.WebAPI.ApiResponses.MyApps.Front;

public class MyAppsFrontListResponsePcl : ControllerResponsePcl
{
    public List<MyAppFrontSdo> AppList { get; set; }
}
