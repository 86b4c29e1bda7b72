namespace Eltaria.DataObject.Share
{
    /// <summary>
    /// Share by mail : link type
    /// </summary>
    public enum ShareByMailLinkTypeSdo
    {
        /// <summary>
        /// View post in the app
        /// </summary>
        ViewPost,

        /// <summary>
        /// Multiposttoken url including securerifyble id : multipost/show/guid
        /// </summary>
        MultishareUrl
    }
}
