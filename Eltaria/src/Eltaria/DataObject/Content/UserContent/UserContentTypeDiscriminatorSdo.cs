/*
 * Same kinds as the creation enum, plus UgcLinkedinImported at 5; None is the default.
 */
namespace Eltaria.DataObject.Content.UserContent
{
    public enum UserContentTypeDiscriminatorSdo
    {
        None,
        Idea,
        ExternalContent,
        PhotoVideo,
        Poll,
        UgcLinkedinImported,
    }
}
