namespace Eltaria.DataObject.Share
{
    /// <summary>
    /// All blocs of the postNow page
    /// Don't use the BlocId.Blah but rather the BlocId.Blah.ToString() inside the CSTHML
    /// </summary>
    public enum BlocId
    {
        /// <summary>
        /// Per the type comment, markup refers to these blocs through ToString(), so renaming a
        /// member also changes the id used in the page.
        /// </summary>
        ImgCm,
        Comment,
        PostLink,
        Disclosure,
        PrevisuCm,
        PrevisuOg,
        PrevisuCmOg,
        PrevisuImgCmOg,
        PrevisuImgCm,
        MultiDesc,
        Yammer,
        SchedulingResult,
        SchedulingForm,
        ShareTargetAccount
    }
}
