/*
 * Returns whether adding a connection succeeded, with a message and a code, as public fields.
 */
namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.SocialNetworksConnection
{
    public class AddConnectionResponse
    {
        public bool Success;

        public string ResponseMessage;

        public string ResponseCode;
    }
}
