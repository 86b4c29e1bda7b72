/*
 * Declares a class with no members, so its instances carry no data.
 */
namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.Authentication
{
    public class OAuthAccessTokenResponse
    {
    }
}
