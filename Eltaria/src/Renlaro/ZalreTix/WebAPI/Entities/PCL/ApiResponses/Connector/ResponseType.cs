using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.Connector
{
    /// <summary>
    /// The same name is declared in the SocialWall namespace with different members and values;
    /// here FailInvalidForm is 3, not 2.
    /// </summary>
    public enum ResponseType
    {
        Success,
        FailFeatureDisabled,
        FailAmountRssReached,
        FailInvalidForm,
        // NOTE : only sent as transfer to be handled by code caller for step 4
        FailWrongWorkPlaceGroupUrl,
        FailUndefined
    }
}
