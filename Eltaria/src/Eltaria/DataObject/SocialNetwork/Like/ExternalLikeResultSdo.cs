namespace Eltaria.DataObject.SocialNetwork.Like
{
    /// <summary>
    /// All possible results of a external Like
    /// </summary>
    public enum ExternalLikeResultSdo
    {
        /// <summary>
        /// OK = 0, ShouldShowConnect = 1 and UnknowError = 2.
        /// </summary>
        OK,
        ShouldShowConnect,
        UnknowError
    }
}
