using Eltaria.DataObject.CompanyActionType;

namespace Eltaria.DataObject.Leaderboards
{
	/// <summary>
	/// Wraps company action type settings. CopActionTypeSettings stays null until assigned.
	/// </summary>
	public class LeaderboardHelpConfigSdo
	{
		public LeaderboardHelpConfigSdo()
		{ }

		/// <summary>
		/// Company action type settings.
		/// </summary>
		public CopActionTypeSettingsSdo CopActionTypeSettings { get; set; }
	}
}
