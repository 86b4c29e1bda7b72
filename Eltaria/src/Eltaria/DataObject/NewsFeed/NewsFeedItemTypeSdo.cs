/*
 * Kinds of news feed item, explicitly numbered; Unknow at 0 is the default.
 */
namespace Eltaria.DataObject.NewsFeed
{
    public enum NewsFeedItemTypeSdo
    {
        Unknow = 0,
        PostCommented = 1,
        UscAccepted = 2,
        KudosGiven = 3,
        NewsFeedPostItem = 4,
        ChatMessage = 5,
        Community = 6,
        Moblock = 7,
        Share = 8
    }
}
