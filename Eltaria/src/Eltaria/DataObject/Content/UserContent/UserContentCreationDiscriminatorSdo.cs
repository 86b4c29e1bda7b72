/*
 * Five members whose values match UserContentTypeDiscriminatorSdo from None through Poll.
 */
namespace Eltaria.DataObject.Content.UserContent
{
    public enum UserContentCreationDiscriminatorSdo
    {
        None,
        Idea,
        ExternalContent,
        PhotoVideo,
        Poll,
    }
}
