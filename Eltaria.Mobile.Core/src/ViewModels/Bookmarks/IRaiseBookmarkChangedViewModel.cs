/*
 * Contract for view models holding bookmark info and raising bookmark state changes.
 */
namespace Eltaria.Mobile.Core.ViewModels.Bookmarks
{
    public interface IRaiseBookmarkChangedViewModel
    {
        void RaiseBookmarkChanged(bool isBookmarked);

        BookmarkViewModel BookmarkInfos { get; set; }
    }
}
