/*
 * Stages of a live event; Ready comes last, with value 5.
 */
namespace Eltaria.DataObject.Post.Live
{
    public enum LiveEventStep
    {
        Published, PreLive, Live, Replay, Ended,
        Ready
    }
}
