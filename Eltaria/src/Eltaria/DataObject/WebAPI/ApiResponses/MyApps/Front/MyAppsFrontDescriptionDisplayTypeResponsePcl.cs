/*
 * Front-side response carrying a MyAppDescriptionDisplayType, with the same shape as the admin
 * display type response.
 */
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;
using Eltaria.DataObject.WebAPI.ApiResponses.MyApps.Enums;

namespace Eltaria.DataObject.WebAPI.ApiResponses.MyApps.Front;

public class MyAppsFrontDescriptionDisplayTypeResponsePcl : ControllerResponsePcl
{
    public MyAppDescriptionDisplayType DisplayType { get; set; }
}
