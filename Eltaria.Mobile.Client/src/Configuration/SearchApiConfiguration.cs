/*
 * Holds the root URL of the search API, taken from GlobalConfiguration.
 */
namespace Eltaria.Mobile.Client.Configuration;

public class SearchApiConfiguration
{
    public string ApiRootUrl { get; set; }
}
