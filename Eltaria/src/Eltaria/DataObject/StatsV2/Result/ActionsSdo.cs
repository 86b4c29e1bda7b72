/*
 * Holds integer counts for deep reads, shares, comments and likes.
 */
namespace Eltaria.DataObject.StatsV2.Result
{
	public class ActionsSdo
	{
		public int DeepRead { get; set; }

		public int Share { get; set; }

		public int Comment { get; set; }

		public int Like { get; set; }
	}
}
