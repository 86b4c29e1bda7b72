/*
 * Visual styles a view can take: wall, pinned, post detail, wall V2, chat and comment.
 */
namespace Renlaro.Eltaria.Mobile.Droid.Views
{
    public enum ViewStyle
    {
        WallDefault,
        PinnedDefault,
        PostDetailDefault,
        WallV2,
        Chat,
        Comment,
    }
}
