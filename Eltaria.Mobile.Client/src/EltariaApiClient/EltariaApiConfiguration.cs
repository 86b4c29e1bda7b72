/*
 * Settings holding the API root URL and the API version string.
 */
namespace Eltaria.Mobile.Client.EltariaApiClient
{
    public class EltariaApiConfiguration
    {
        public string ApiRootUrl { get; set; }

        public string ApiVersion { get; set; }
    }
}
