/*
 * Outcomes of a choice: cancel, bookmark, publish now or draft; Cancel is zero and the default.
 */
namespace Eltaria.Mobile.Core.ViewModels.Ugc.Bookmarks
{
    public enum UgcChoice
    {
        Cancel,
        Bookmark,
        PublishNow,
        Draft
    }
}
