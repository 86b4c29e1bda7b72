/*
 * Request headers by name and the remote IP address recorded with a lead.
 */
using System.Collections.Generic;

namespace Eltaria.DataObject.Leads
{
    public class LeadRequestInfosSdo
    {
        public Dictionary<string, string> Headers { get; set; }

        public string RemoteIpAddress { get; set; }
    }
}
