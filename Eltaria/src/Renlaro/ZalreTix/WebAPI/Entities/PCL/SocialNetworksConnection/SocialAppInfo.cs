/*
 * Holds an app id, a scope, and the callback and cancel URLs for a social network app.
 */
namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.SocialNetworksConnection
{
    public class SocialAppInfo
    {
        public string AppId { get; set; }
        public string Scope { get; set; }
        public string CallbackUrl { get; set; }
        public string CancelUrl { get; set; }
    }
}
