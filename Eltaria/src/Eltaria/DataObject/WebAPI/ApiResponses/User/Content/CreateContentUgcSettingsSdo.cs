using Eltaria.DataObject.Channel;
using Eltaria.DataObject.Company.CopSettings.Enums;
using Eltaria.DataObject.Language;
using Eltaria.DataObject.User.Web.Profile;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Eltaria.DataObject.WebAPI.ApiResponses.User.Content
{
	/// <summary>
	/// Channel and category rules for one content kind, plus a helper that narrows categories to
	/// the selected channels.
	/// </summary>
	public class CreateContentUgcSettingsSdo
	{
		public UgcChannelChoiceOptionSdo ChannelChoiceOption { get; set; }

		/// <summary>
		/// Throws if ChannelChoiceOption is null, because the extension method is called on it
		/// directly.
		/// </summary>
		public bool IsChannelEditable => ChannelChoiceOption.IsChannelEditable();

		public bool IsChannelRequired => ChannelChoiceOption.IsChannelRequired();

		public List<ChannelSdo> AvailableChannels { get; set; }

		/// <summary>
		/// For each channel, the list of categories that can be used
		/// </summary>
		public Dictionary<Guid, List<Guid>> CategoriesAllowedByChannel { get; set; }

		public UgcCategoryChoiceOptionSdo CategoryChoiceOption { get; set; }

		/// <summary>
		/// Weither or not the categories should be editable
		/// </summary>

		public bool IsCategoryEditable => CategoryChoiceOption.IsEditable();

		public List<ChannelCategory.CategoryLightSdo> AvailableCategories { get; set; }

		/// <summary>
		/// Returns the list of categories available for the given channels, so we take the intersection
		/// </summary>
		/// <param name="selectedChannelIds"></param>
		/// <returns></returns>
		public List<ChannelCategory.CategoryLightSdo> GetAvailableCategories(IEnumerable<Guid> selectedChannelIds)
		{
			// Only the selected channels that have an entry in CategoriesAllowedByChannel count;
			// unknown ids are ignored.
			var possibleLists = CategoriesAllowedByChannel
				.Where(kvp => selectedChannelIds.Contains(kvp.Key))
				.Select(kvp => kvp.Value)
				.ToList();

			// With no matching channel there is nothing to intersect, so the result is empty
			// rather than every category.
			if(possibleLists.Count() == 0)
				return new List<ChannelCategory.CategoryLightSdo>();

			// Starts from a copy of the first list and intersects the rest into it, so the stored
			// lists are left untouched. For example, {A,B,C} and {B,C,D} give {B,C}.
			var intersection = possibleLists.Skip(1).Aggregate(new HashSet<Guid>(possibleLists.First()), (h, e) => { h.IntersectWith(e); return h; });
			// Keeps the order of AvailableCategories; allowed ids that are missing from that list
			// are dropped.
			return AvailableCategories.Where(cat => intersection.Contains(cat.Id)).ToList();
		}
	}
}
