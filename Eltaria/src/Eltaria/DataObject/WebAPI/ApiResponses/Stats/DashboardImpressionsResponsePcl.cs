/*
 * Response object that holds dashboard stats on top of the base controller response; its
 * constructors only forward to the base class.
 */
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;
using Eltaria.DataObject.Stats;

namespace Eltaria.DataObject.WebAPI.ApiResponses.Stats
{
    public class DashboardImpressionsResponsePcl : ControllerResponsePcl
    {
        public DashboardImpressionsResponsePcl() : base() { }
        public DashboardImpressionsResponsePcl(bool s) : base(s) { }
        public DashboardImpressionsResponsePcl(bool s, string m) : base(s, m) { }
        /// <summary>
        /// Starts null until a caller sets it.
        /// </summary>
        public DashStatsSdo Data { get; set; } = null;
    }
}
