/*
 * Controller response listing URLs and blob URLs to test, with try counts that default to 1.
 */
using System.Collections.Generic;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;


namespace Eltaria.DataObject.WebAPI.ApiResponses.Diagnostic
{
    public class DiagnosticSettingsResponse : ControllerResponsePcl
    {
        public List<string> UrlsToTest { get; set; }
        /// <summary>
        /// Starts as an empty dictionary, whereas UrlsToTest stays null until it is set.
        /// </summary>
        public Dictionary<string, string> BlobUrlsToTest { get; set; } = new Dictionary<string, string>();
        public int UrlTry { get; set; } = 1;
        public int BlobTry { get; set; } = 1;
    }
}
