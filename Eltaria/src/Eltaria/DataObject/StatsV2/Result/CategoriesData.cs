/*
 * Carries category names, row dictionaries, a DimensionFilter, a symbol string and analytics
 * settings together.
 */
using System.Collections.Generic;
using Eltaria.DataObject.Company.CopSettings;
using Eltaria.DataObject.StatsV2.Request;

namespace Eltaria.DataObject.StatsV2.Result
{
	public class CategoriesData
	{
		public List<string> Categories { get; set; }
		/// <summary>
		/// Starts as an empty list, unlike Categories, which stays null until it is set.
		/// </summary>
		public List<Dictionary<string, object>> Data { get; set; } = new List<Dictionary<string, object>>();
		public DimensionFilter Group1 { get; set; }
		public string Symbol { get; set; }
		public AnalyticsSettingsSdo AnalyticsSettings { get; set; }
	}
}
