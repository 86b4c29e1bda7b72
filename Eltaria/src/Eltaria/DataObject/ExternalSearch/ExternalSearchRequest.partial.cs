/*
 * Paging and sort parameters for one external search call.
 */
namespace Eltaria.DataObject.ExternalSearch
{
    public class ExternalSearchRequest
    {
        public int Page { get; set; }
        public int NbPerPage { get; set; }
        public string Sorting { get; set; }
    }
}
