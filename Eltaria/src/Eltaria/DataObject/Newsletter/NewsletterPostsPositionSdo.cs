/*
 * Post placement modes: ONE_POST is 0, MONO_BLOC is 1.
 */
namespace Eltaria.DataObject.Newsletter
{
    public enum NewsletterPostsPositionSdo
    {
        ONE_POST = 0,
        MONO_BLOC = 1
    }
}
