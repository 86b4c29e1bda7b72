/*
 * Menu request whose constructor always sets the device to DeviceName.App and passes null as the
 * second base argument.
 */
using Eltaria.DataObject.ApiClients;

namespace Eltaria.DataObject.Menus.Request
{
    public class WebGetMenusRequestSdo : GetMenusRequestSdo
    {
        public WebGetMenusRequestSdo()
            : base(DeviceName.App, null)
        {

        }
    }
}
