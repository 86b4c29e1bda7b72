namespace Eltaria.DataObject.SocialNetwork.Comment
{
    /// <summary>
    /// All possible results of a external Comment
    /// The api JsonResult should return jsonResult.Result the value of one of theses results
    /// </summary>
    public enum ExternalCommentResultSdo
    {
        /// <summary>
        /// Per the type comment, jsonResult.Result carries one of these values. OK = 0.
        /// </summary>
        OK,

        ShouldShowConnect,

        DailyLimitReached,

        AdminActionRequired,

        ExternalSocialItemNotFound,

        UploadImageError,
        
        UnknowError,

        UgcOwnerActionRequired,
        ProfanityAlbum
    }
}
