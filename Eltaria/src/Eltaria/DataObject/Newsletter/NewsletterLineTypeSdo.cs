/*
 * Separator line styles whose names match CSS border-style keywords.
 */
namespace Eltaria.DataObject.Newsletter
{
    public enum NewsletterLineTypeSdo
    {
        Dashed,
        Dotted,
        Double,
        Groove,
        Solid
    }
}
