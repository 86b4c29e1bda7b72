/*
 * Holds the web API root URL and version segment used in request addresses.
 */
namespace Eltaria.Mobile.Client.Configuration;

public class EltariaApiConfiguration
{
    public string ApiRootUrl { get; set; }
    public string ApiVersion { get; set; }
}
