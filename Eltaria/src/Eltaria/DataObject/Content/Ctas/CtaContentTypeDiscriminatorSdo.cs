/*
 * Five Cta kinds; None is 0 and Event is 4.
 */
namespace Eltaria.DataObject.Content.Ctas
{
    public enum CtaContentTypeDiscriminatorSdo
    {
        None,
        SuggestContent,
        Mobile,
        Invitation,
        Event
    }
}
