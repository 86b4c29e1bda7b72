/*
 * Response carrying a MyAppDescriptionDisplayType value on top of ControllerResponsePcl's
 * inherited fields.
 */
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;
using Eltaria.DataObject.WebAPI.ApiResponses.MyApps.Enums;

namespace Eltaria.DataObject.WebAPI.ApiResponses.MyApps.Admin;

public class MyAppsDisplayTypeResponsePcl : ControllerResponsePcl
{
    public MyAppDescriptionDisplayType DisplayType { get; set; }
}
