/*
 * Sorts delivery states: cancelled and delivered both count as processed, but only delivered
 * counts as sent.
 */
using System.Collections.Generic;
using System.Linq;

namespace Eltaria.DataObject.Communication
{
    public static class DeliveryStateSdoExtensions
    {
        /// <summary>
        /// IsProcessed reads this shared list; any other state returns false.
        /// </summary>
        private static List<DeliveryStateSdo> _processedState = new List<DeliveryStateSdo>() { DeliveryStateSdo.Cancelled, DeliveryStateSdo.Delivered };

        public static bool IsProcessed(this DeliveryStateSdo dss)
        {
            return _processedState.Contains(dss);
        }

        public static bool IsSent(this DeliveryStateSdo dss)
        {
            return dss == DeliveryStateSdo.Delivered;
        }
    }
}
