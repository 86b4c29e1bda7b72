/*
 * Seven entity kinds; ChatMessage is 0 and People is 6.
 */
namespace Eltaria.DataObject.ExternalSearch
{
    public enum ExternalSearchO365EntitySdo
    {
        ChatMessage,
        Message,
        Event,
        Drive,
        List,
        Site,
        People
    }
}
