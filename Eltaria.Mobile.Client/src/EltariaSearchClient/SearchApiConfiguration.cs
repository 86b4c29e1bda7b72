/*
 * Setting holding the root URL used for search requests.
 */
namespace Eltaria.Mobile.Client.EltariaSearchClient
{
    public class SearchApiConfiguration
    {
        public string ApiRootUrl { get; set; }
    }
}
