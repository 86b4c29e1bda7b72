/*
 * Layout templates for newsletter blocks, numbered 0 to 7 in order.
 */
namespace Eltaria.DataObject.Newsletter
{
    public enum NewsletterLayoutTemplateSdo
    {
        ImageLeft,
        ImageTop,
        SmallImageLeft,
        OneBig,
        Title,
        Text,
        Space,
        Line
    }
}
