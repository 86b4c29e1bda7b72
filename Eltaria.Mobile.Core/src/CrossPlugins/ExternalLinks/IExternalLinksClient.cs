/*
 * Contract for opening a link on one of four social networks, one method each.
 */
namespace Eltaria.Mobile.Core.CrossPlugins.ExternalLinks
{
    public interface IExternalLinksClient
    {
        void OpenTwitter(string link);

        void OpenFacebook(string link);

        void OpenLinkedIn(string link);

        void OpenYammer(string link);
    }
}
