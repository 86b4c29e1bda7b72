/*
 * Fourteen values, numbered 0 to 13 by position, Link 0 through Social 13, so inserting a value
 * renumbers those after it.
 */
namespace Eltaria.DataObject.WebAPI.ApiResponses.User.Content
{
    public enum CreateContentUgcTypeSdo
    {
        Link,
        Photo,
        Video,
        Idea,
        Poll,
        Audio,
        LinkedinImported,
        Article,
        Competition,
        Eltaria,
        Normal,
        NormalVideo,
        PollForce,
        Social
    }
}
