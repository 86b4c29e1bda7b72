/*
 * Sub-metric names; linkedin_reactions, the only member, is 0.
 */
namespace Eltaria.DataObject.SocialNetwork.Post
{
    public enum SocialNetworkPostSubMetricSdo
    {
        // LinkedIn 
        linkedin_reactions
    }
}
