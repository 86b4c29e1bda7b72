/*
 * Which icon the share button shows: Share (0) or Send (1).
 */
namespace Eltaria.DataObject.Post
{
    public enum PictoShareButtonSdo
    {
        Share,
        Send
    }
}
