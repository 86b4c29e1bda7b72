namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.Prognostic
{
    using System.Collections.Generic;
    using Eltaria.DataObject.Prognostic;

    /// <summary>
    /// The pronosticate request.
    /// </summary>
    public class PrognosticateRequestPcl
    {
        /// <summary>
        /// Gets or sets the prognostic list.
        /// </summary>
        public List<PrognosticSdo> Prognostics { get; set; }
    }
}
