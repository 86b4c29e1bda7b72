/*
 * Wraps one page of ForecasterSdo entries together with the page number, the overall forecaster
 * count and a flag saying whether more results follow.
 */
using System.Collections.Generic;

namespace Eltaria.DataObject.Prognostic
{
    public class ForecastersPageSdo
    {
        public List<ForecasterSdo> Forecasters { get; set; }
        public int Page { get; set; }
        public int TotalForecasters { get; set; }
        public bool HasMoreResult { get; set; }
    }
}
