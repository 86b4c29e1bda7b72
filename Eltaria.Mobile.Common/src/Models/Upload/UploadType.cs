/*
 * Upload kinds; Ugc is value 0 and therefore the default.
 */
namespace Eltaria.Mobile.Common.Models.Upload
{
    public enum UploadType
    {
        Ugc,
        Chat,
        Other,
        Comment
    }
}
