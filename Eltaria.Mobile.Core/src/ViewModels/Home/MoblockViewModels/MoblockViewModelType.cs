/*
 * Kinds of home block view model, numbered explicitly from zero so each member keeps its value if
 * the list is reordered.
 */
namespace Eltaria.Mobile.Core.ViewModels.Home.MoblockViewModels
{
    public enum MoblockViewModelType
    {
        Challenge = 0,
        Gamification = 1,
        Post = 2,
        Title = 3,
        Channel = 4,
        Pinned = 5,
        External = 6,
        CreatePost = 7,
        CreateBookmark = 8,
        CreateFlashpoint = 9,
        Share = 10,
        WorkerShare = 11,
        StoryMedia = 12
    }
}
