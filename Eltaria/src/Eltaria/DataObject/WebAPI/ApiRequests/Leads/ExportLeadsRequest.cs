/*
 * Export parameters: a CopId, an unvalidated Period string and a descending-order flag.
 */
using System;

namespace Eltaria.DataObject.WebAPI.ApiRequests.Leads
{
    public class ExportLeadsRequest
    {
        public Guid CopId { get; set; }
        public string Period { get; set; }
        public bool IsDescending { get; set; }
    }
}
