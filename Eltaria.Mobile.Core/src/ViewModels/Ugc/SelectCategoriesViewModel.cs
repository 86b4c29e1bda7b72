/*
 * Builds checkable rows from the offered categories, marks those already selected, and returns the
 * rows still selected on confirmation. The selection lives on each ChoosableCategoryViewModel and
 * DoOk reads it back in row order. Cancel returns null, so the caller can tell a dismissal from an
 * empty choice.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using MvvmCross.Commands;
using Eltaria.DataObject.ChannelCategory;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Core.Extensions;
using Eltaria.Mobile.Core.Services.Navigation;
using Eltaria.Mobile.Core.ViewModels.Base;

namespace Eltaria.Mobile.Core.ViewModels.Ugc;

/// <summary>
/// Category picker dialog. It closes with the selected categories, in the order offered, or null
/// on cancel.
/// </summary>
public class SelectCategoriesViewModel : BaseViewModel<SelectCategoriesViewModel.Navigation, IEnumerable<CategoryLightSdo>>
{
    private ObservableCollection<ChoosableCategoryViewModel> _categories = new ObservableCollection<ChoosableCategoryViewModel>();

    public ObservableCollection<ChoosableCategoryViewModel> Categories
    {
        get => _categories;
        set => SetProperty(ref _categories, value);
    }

    public IMvxAsyncCommand OkCommand => new MvxAsyncCommand(DoOk);

    public IMvxAsyncCommand CancelCommand => new MvxAsyncCommand(() => NavigationService.Instance.Close<IEnumerable<CategoryLightSdo>>(this, null));

    /// <summary>
    /// Selected categories are matched to the offered ones by id.
    /// </summary>
    protected override void PrepareImpl(Navigation parameter)
    {
        // Both inputs are materialized, so the matching below walks fixed lists instead of
        // enumerating the caller's sequences again.
        var available = parameter.AvailableCategories.Safe().ToList();
        var selectedIds = parameter.SelectedCategories.Safe().Select(c => c.Id).ToList();
        // The preselection comes from the offered objects, not the caller's selected ones, so a
        // selected category that is not offered is dropped: offered A, B, C with selected B, D
        // preselects only B.
        Categories = new ObservableCollection<ChoosableCategoryViewModel>(
            available.ToChoosableCategoryViewModels(available.Where(c => selectedIds.Contains(c.Id))));
    }

    private Task DoOk()
    {
        // When nothing is selected this returns an empty list, which differs from the null that
        // cancel returns.
        var selected = Categories.Where(c => c.IsSelected).Select(c => c.Category).ToList();
        return NavigationService.Instance.Close<IEnumerable<CategoryLightSdo>>(this, selected);
    }

    public class Navigation
    {
        public Navigation(IEnumerable<CategoryLightSdo> availableCategories, IEnumerable<CategoryLightSdo> selectedCategories)
        {
            AvailableCategories = availableCategories;
            SelectedCategories = selectedCategories;
        }

        public IEnumerable<CategoryLightSdo> AvailableCategories { get; set; }

        public IEnumerable<CategoryLightSdo> SelectedCategories { get; set; }
    }
}
