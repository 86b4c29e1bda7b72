/*
 * Ways a newsletter subject is set: AUTO, CUSTOM or DYNAMIC.
 */
namespace Eltaria.DataObject.Newsletter
{
    public enum NewsletterSubjectTypeSdo
    {
        AUTO,
        CUSTOM,
        DYNAMIC
    }
}
