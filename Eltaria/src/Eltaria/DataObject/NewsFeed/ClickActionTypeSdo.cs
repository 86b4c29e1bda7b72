/*
 * What a click on a news feed item does; Noop does nothing.
 */
namespace Eltaria.DataObject.NewsFeed
{
    public enum ClickActionTypeSdo
    {
        Noop,
        DisplayPost,
        DisplayPoll,
        DisplayKudos
    }
}
