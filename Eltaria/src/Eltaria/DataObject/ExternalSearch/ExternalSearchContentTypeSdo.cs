/*
 * Seven result kinds; Document is 0 and Other is 6.
 */
namespace Eltaria.DataObject.ExternalSearch
{
    public enum ExternalSearchContentTypeSdo
    {
        Document,
        Content,
        People,
        Link,
        Calendar,
        Message,
        Other
    }
}
