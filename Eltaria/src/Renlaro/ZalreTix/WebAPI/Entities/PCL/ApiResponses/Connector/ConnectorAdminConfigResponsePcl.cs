/*
 * Returns the list of connector configuration items inside the shared controller response, for the
 * admin side.
 */
using Eltaria.DataObject.Connector;
using System.Collections.Generic;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.Connector
{
    public class ConnectorAdminConfigResponsePcl : ControllerResponsePcl
    {
        public ConnectorAdminConfigResponsePcl()
        {
        }

        public List<ConnectorConfigItemSdo> ConnectorConfigs { get; set; }
    }
}
