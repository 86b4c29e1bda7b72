/*
 * Response wrapper around one share queue planning object. Its only constructor passes true to the
 * base class, and FullPlanning stays null until assigned.
 */
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;
using Eltaria.DataObject.ShareQueue;

namespace Eltaria.DataObject.WebAPI.ApiResponses.ShareQueue
{
	public class ShareQueuePlanningSlotsResponse : ControllerResponsePcl
	{
		#region Constructor
		public ShareQueuePlanningSlotsResponse() : base(true)
		{
		}
		#endregion

		public ShareQueuePlanningSdo FullPlanning { get; set; }
	}
}
