/*
 * Holds chart data for communication sends: string labels for the date axis and five integer
 * series for sends, opens, clicks, unique opens and unique clicks.
 */
using Eltaria.DataObject.Communication.Stats;
using System.Collections.Generic;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.Communication
{
    public class CommunicationSendsGraphDataResponsePcl : ControllerResponsePcl
    {
        public CommunicationSendsGraphDataResponsePcl() { }

        public List<string> HighChartDateAxis { get; set; }
        public List<int> HighChartSendData { get; set; }
        public List<int> HighChartOpenData { get; set; }
        public List<int> HighChartClicData { get; set; }
        public List<int> HighChartUniqueOpenData { get; set; }
        public List<int> HighChartUniqueClicData { get; set; }
    }
}
