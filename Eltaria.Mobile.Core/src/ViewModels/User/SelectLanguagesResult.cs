/*
 * Carries the chosen list of ordered languages.
 */
using Eltaria.DataObject.Language;

namespace Eltaria.Mobile.Core.ViewModels.User
{
	public class SelectLanguagesResult
	{
		public IEnumerable<OrderedLanguageSdo> Languages { get; set; }
	}
}
