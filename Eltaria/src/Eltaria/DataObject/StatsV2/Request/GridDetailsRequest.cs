/*
 * Pairs a GridRequest with one Guid Id in one request.
 */
using System;

namespace Eltaria.DataObject.StatsV2.Request
{
    public class GridDetailsRequest
    {
        public GridRequest GridRequest { get; set; }
        public Guid Id { get; set; }
    }
}
