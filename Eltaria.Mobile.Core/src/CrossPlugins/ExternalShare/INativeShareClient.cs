/*
 * Contract for handing a titled URL to the platform's share mechanism.
 */
namespace Eltaria.Mobile.Core.CrossPlugins.ExternalShare
{
    public interface INativeShareClient
    {
        void Share(string title, string url);
    }
}
