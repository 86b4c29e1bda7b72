/*
 * Result of the preferred-languages screen: whether the list changed, and its final order.
 */
using Eltaria.DataObject.Language;

namespace Eltaria.Mobile.Core.ViewModels.User
{
	public class SelectPreferedLanguagesResult
	{
		public bool HasChanged { get; set; }
		public IEnumerable<OrderedLanguageSdo> Languages { get; set; }
	}
}
