/*
 * Newsletter lifecycle states in lower case; draft is 0 and the default.
 */
namespace Eltaria.DataObject.Newsletter
{
    public enum NewsletterStateSdo
    {
        draft,
        published,
        deleted,
        finished,
        paused
    }
}
