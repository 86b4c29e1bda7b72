namespace Eltaria.DataObject.Social
{
    /// <summary>
    /// Context of a user request to see an image.
    /// Used to distinguish twitter images with their image quality (from smallest to highest) 
    /// </summary>
    public enum ImageDisplayContextSdo
    {
        /// <summary>
        /// Per the member comments, this orders Twitter image variants from largest (Wall) to
        /// smallest.
        /// </summary>
        Wall, // twitter profile_image_url_https_large        
        Detail, // twitter profile_image_url_https
        /// <summary>
        /// The image URL is used without URL-encoding here.
        /// </summary>
        SharePreviewService // twitter profile_image_url_https not urlencoded   
    }
}
