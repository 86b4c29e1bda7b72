/*
 * Gives each publishing state a display position: draft, planned, published and failed get 0 to 3.
 */
using System.Collections.Generic;

namespace Eltaria.DataObject.SocialMediaPublishing
{
    public static class SmpStateSdoExtensions
    {
        public static int GetDisplayOrder(this SmpStateSdo state)
        {
            var idx = new List<SmpStateSdo>()
            {
                SmpStateSdo.draft,
                SmpStateSdo.planned,
                SmpStateSdo.published,
                SmpStateSdo.failed,
            }.FindIndex(it => it == state);
            // Any state outside the four listed gets 1000, so it sorts after them.
            if (idx == -1) return 1000;
            return idx;
        }
    }
}
