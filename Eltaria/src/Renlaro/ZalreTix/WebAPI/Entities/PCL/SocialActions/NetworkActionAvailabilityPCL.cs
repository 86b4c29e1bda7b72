/*
 * Availability of a network action; disabled is 0 and the default, none comes last.
 */
namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.SocialActions
{
    public enum NetworkActionAvailabilityPCL
    {
        disabled,
        enabled,
        none
    }
}
