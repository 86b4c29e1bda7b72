/*
 * States, for one social network, whether share, like and comment are available; it exposes public
 * fields rather than properties.
 */
using Eltaria.DataObject.Enums;
using Eltaria.DataObject.SocialNetwork;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.SocialActions
{
    public class NetworkActionPCL
    {
        public SocialNetworkNameSdo NetworkName;
        public NetworkActionAvailabilityPCL ShareAvailable;
        public NetworkActionAvailabilityPCL LikeAvailable;
        public NetworkActionAvailabilityPCL CommentAvailable;
    }
}
