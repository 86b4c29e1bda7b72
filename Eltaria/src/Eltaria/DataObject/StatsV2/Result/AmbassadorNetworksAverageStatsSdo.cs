/*
 * Holds integer counts per network type and derives from AverageStatsSdo.
 */
namespace Eltaria.DataObject.StatsV2.Result
{
	public class AmbassadorNetworksAverageStatsSdo : AverageStatsSdo
	{
		public int Facebook { get; set; }

		public int FacebookPage { get; set; }

		public int Twitter { get; set; }

		public int Linkedin { get; set; }

		public int LinkedinPage { get; set; }

		public int Other { get; set; }

		/// <summary>
		/// The new keyword hides the base Total, so a read through an AverageStatsSdo reference
		/// sees a separate value.
		/// </summary>
		public new int Total { get; set; }
	}
}
