namespace Eltaria.DataObject.SocialAccount.CompanyPage
{
    /// <summary>
    /// List of network stats on pages
    /// </summary>
    public enum PageStatTypeSdo
    {
        /// <summary>
        /// Google +
        /// </summary>
        followers_count,

        /// <summary>
        /// Facebook
        /// </summary>
        likes,

        /// <summary>
        /// pix
        /// </summary>
        fan_count,

        /// <summary>
        /// Facebook
        /// </summary>
        new_like_count,

        /// <summary>
        /// Facebook
        /// </summary>
        rating_count,

        /// <summary>
        /// Facebook
        /// </summary>
        talking_about_count,

        /// <summary>
        /// Facebook
        /// </summary>
        were_here_count
    }
}
