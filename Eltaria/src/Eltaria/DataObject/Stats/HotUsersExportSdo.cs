/*
 * A flat row of per-user identity strings and integer activity counts.
 */
using System.Collections.Generic;

namespace Eltaria.DataObject.Stats
{
	public class HotUsersExportSdo
	{
		public string Username { get; set; }

		public string Firstname { get; set; }

		public string Lastname { get; set; }

		public int Views { get; set; }

		public int Internal_Actions { get; set; }

		public int Advocacy_Actions { get; set; }

		public int Reach { get; set; }

		public int External_Clicks { get; set; }

		public int Leads { get; set; }

		public int Twitter_Reactions_Likes { get; set; }

		public int Twitter_Reactions_Retweets { get; set; }

		/// <summary>
		/// Starts as an empty dictionary, so it is never null unless a caller assigns null.
		/// </summary>
		public Dictionary<string, string> GroupPaths { get; set; } = new Dictionary<string, string>();
	}
}
