/*
 * Maps ordered-language data objects to view models that all reference the same parent selection
 * view model.
 */
using System.Linq;
using Eltaria.DataObject.Language;
using Eltaria.Mobile.Core.ViewModels.User;

namespace Eltaria.Mobile.Core.Extensions;

public static class OrderedLanguageSdoExtensions
{
    public static IEnumerable<OrderedLanguageViewModel> ToViewModels(this IEnumerable<OrderedLanguageSdo> languages,
        SelectPreferedLanguagesViewModel parent)
    {
        // ToList makes the mapping eager, so each call builds new view models.
        return languages.Select(l => l.ToViewModel(parent)).ToList();
    }
    
    public static OrderedLanguageViewModel ToViewModel(this OrderedLanguageSdo language,
        SelectPreferedLanguagesViewModel parent)
    {
        var viewModel = new OrderedLanguageViewModel(parent, language);
        
        return viewModel;
    }
}
