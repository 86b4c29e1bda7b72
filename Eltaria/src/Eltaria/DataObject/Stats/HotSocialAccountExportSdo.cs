/*
 * A flat row of per-account integer counts with network, name and details strings.
 */
namespace Eltaria.DataObject.Stats
{
	public class HotSocialAccountExportSdo
	{
		/// <summary>
		/// The constructor is empty, so every int property starts at zero and every string starts
		/// at null.
		/// </summary>
		public HotSocialAccountExportSdo()
		{
		}

		public string Network { get; set; }

		public string Name { get; set; }

		public string Details { get; set; }

		public int NbViews { get; set; }

		public int NbInternalActions { get; set; }

		public int NbExternalActions { get; set; }

		public int Reach { get; set; }

		public int NbClicks { get; set; }

		public int NbLeads { get; set; }

		public int ExtReacLike { get; set; }

		public int ExtReacShare { get; set; }
	}
}
