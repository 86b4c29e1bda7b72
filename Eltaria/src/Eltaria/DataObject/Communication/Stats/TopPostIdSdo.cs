/*
 * Pairs a post identifier with the number of actions counted for it.
 */
using System;

namespace Eltaria.DataObject.Communication.Stats
{
    public class TopPostIdSdo
    {
	    #region Properties
        public Guid PostId { get; set; }
        public int NbAction { get; set; }
        #endregion
    }
}
