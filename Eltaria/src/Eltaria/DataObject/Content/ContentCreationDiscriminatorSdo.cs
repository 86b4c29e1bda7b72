/*
 * Five creation kinds; None is 0 and UserContent is 4.
 */
namespace Eltaria.DataObject.Content
{
    public enum ContentCreationDiscriminatorSdo
    {
        None,
        InternalNews,
        AdminExternalContent,
        Cta,
        UserContent,
    }
}
