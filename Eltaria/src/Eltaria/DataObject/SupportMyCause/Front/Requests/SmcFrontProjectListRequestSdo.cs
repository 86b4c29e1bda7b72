/*
 * Front list query: the JSON key f maps to IsFakeDebug, and the ended-projects list defaults to
 * page 1 with a count of 10.
 */
using Newtonsoft.Json;

namespace Eltaria.DataObject.SupportMyCause.Front.Requests
{
    public class SmcFrontProjectListRequestSdo
    {
        [JsonProperty(PropertyName = "f")] //Fake debug
        public bool IsFakeDebug { get; set; } = false;

        public int EndedListPage { get; set; } = 1;
        public int EndedListCount { get; set; } = 10;
    }
}
