namespace Eltaria.DataObject.Social.Api
{
    /// <summary>
    /// Types of api call results, for logging purpose
    /// </summary>
    public enum SocialNetworkApiCallStateSdo
    {
        /// <summary>
        /// Error = 0 and Success = 1.
        /// </summary>
        Error,
        Success
    }
}
