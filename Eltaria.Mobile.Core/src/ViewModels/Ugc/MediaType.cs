namespace Eltaria.Mobile.Core.ViewModels.Ugc
{
    /// <summary>
    /// Explicit numbers: TakePicture is 0 and the default, and Other is 7; None, nothing chosen,
    /// is 8.
    /// </summary>
    public enum MediaType
    {
        TakePicture = 0,
        Pictures = 1,
        Video = 2,
        Gif = 3,
        File = 4,
        Cancel = 5,
        Delete = 6,
        Other = 7,
        None = 8,
        EMPTY = 9,
        EMPTY_ACTION = 10,
        EMPTY_VIDEO = 11,
        EMPTY_TEXT = 12
    }
}
