namespace Eltaria.DataObject.Report
{
    /// <summary>
    /// Requests a report token for one report type.
    /// </summary>
    public class ReportTokenRequest
    {
        public ReportTokenRequest()
        {

        }

        public ReportType ReportType { get; set; }
    }
}
