/*
 * Splits worker video share states at numeric value 4. Below 4 a state can be treated and
 * canceled, and at 4 or above it is ended, so IsEnded is always the opposite of the other two.
 */
namespace Eltaria.DataObject.Share.Video
{
    public static class WorkerVideoShareStateSdoExtensions
    {
        public static bool CanTreat(this WorkerVideoShareStateSdo state)
        {
            return (int)state < 4;
        }

        public static bool CanBeCanceled(this WorkerVideoShareStateSdo state)
        {
            return (int)state < 4;
        }

        public static bool IsEnded(this WorkerVideoShareStateSdo state)
        {
            return (int)state >= 4;
        }
    }
}
