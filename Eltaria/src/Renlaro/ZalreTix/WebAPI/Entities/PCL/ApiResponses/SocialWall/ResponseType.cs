/*
 * Outcome codes where Success is 0 and every other value is a failure reason.
 */
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.SocialWall
{
    public enum ResponseType
    {
        Success,
        FailFeatureDisabled,
        FailInvalidForm,
        FailUndefined
    }
}
