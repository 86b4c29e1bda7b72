/*
 * Wraps the single display type chosen for an app description.
 */
using Eltaria.DataObject.WebAPI.ApiResponses.MyApps.Enums;

namespace Eltaria.DataObject.WebAPI.ApiRequests.MyApps
{
    public class MyAppDescriptionDisplayRequestSdo
    {
        public MyAppDescriptionDisplayType DisplayType { get; set; }
    }
}
