/*
 * Extends AverageStatsSdo and inherits its integer Total. It adds integer advocacy counts, both
 * overall and broken down by network.
 */
namespace Eltaria.DataObject.StatsV2.Result
{
	public class AdvocacyAverageStatsSdo : AverageStatsSdo
	{
		public int PotentialReach { get; set; }

		public int Share { get; set; }

		public int Click { get; set; }

		public int CompanyShare { get; set; }

		public int Interactions { get; set; }

		public int Lead { get; set; }

		public int TwitterReaction { get; set; }

		public int SuperAmbassador { get; set; }

		/// <summary>
		/// This is the only string member, while the others here are numeric.
		/// </summary>
		public string PaidMedia { get; set; }

		public int TwitterRetweets { get; set; }

		public int TwitterFavs { get; set; }

		public int TwitterQuotes { get; set; }

		public int TwitterReplies { get; set; }

		public int FacebookShares { get; set; }

		public int FacebookLikes { get; set; }

		public int FacebookComments { get; set; }

		public int FacebookReactions { get; set; }

		public int LinkedinClicks { get; set; }

		public int LinkedinComments { get; set; }

		/// <summary>
		/// This is the only double member, unlike the integer counts around it.
		/// </summary>
		public double LinkedinEngagement { get; set; }

		public int LinkedinImpressions { get; set; }

		public int LinkedinLikes { get; set; }

		public int LinkedinShares { get; set; }

		public int LinkedinReactions { get; set; }
	}
}
