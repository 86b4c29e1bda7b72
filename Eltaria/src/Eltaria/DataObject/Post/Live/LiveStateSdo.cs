/*
 * Live states, from Coming at 0 through Deactivated at 5, in declaration order.
 */
namespace Eltaria.DataObject.Post.Live
{
    public enum LiveStateSdo
    {
        Coming, Live, Ended, Preview, EndedWithoutLive,
        Deactivated
    }
}
