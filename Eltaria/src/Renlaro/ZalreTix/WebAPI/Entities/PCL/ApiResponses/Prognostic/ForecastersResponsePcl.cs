/*
 * Returns a list of forecasters, with HasMoreResult telling the client whether more exist and
 * TotalForecasters giving the overall count.
 */
using System.Collections.Generic;
using Renlaro.ZalreTix.WebAPI.Entities.Contract.ApiResponses;
using Eltaria.DataObject.Prognostic;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.Prognostic
{
    public class ForecastersResponsePcl : ControllerResponsePcl
    {
        public List<ForecasterSdo> Forecasters { get; set; }
        public bool HasMoreResult { get; set; }
        public int TotalForecasters { get; set; }
    }
}
