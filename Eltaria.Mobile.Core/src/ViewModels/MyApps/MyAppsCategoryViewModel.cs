/*
 * Wraps one category of apps for binding: its name, a selection flag, a category type and the app
 * view models listed under it. Each property goes through SetProperty, so the view is notified
 * when the owning screen view model changes the selection or swaps the list.
 */
using MvvmCross.ViewModels;
using Eltaria.DataObject.MyApps.Front;
using Eltaria.Mobile.Core.Services.MyApps;

namespace Eltaria.Mobile.Core.ViewModels.MyApps;

public class MyAppsCategoryViewModel : MvxNotifyPropertyChanged
{
    #region Private Properties

    private string _categoryName;

    private bool _isSelected;

    private MyAppsCategoryType _catType;

    private List<MyAppsAppViewModel> _categoryAppList;

    #endregion

    /// <summary>
    /// The type is always Other here, and a null app list stays null rather than becoming an empty
    /// list.
    /// </summary>
    public MyAppsCategoryViewModel(CategoryMyAppFrontListSdo category)
    {
        CategoryName = category.CategoryName;
        CategoryAppList = category.CategoryAppList?.ToViewModels().ToList();
        CategoryType = MyAppsCategoryType.Other;
    }

    /// <summary>
    /// The list is stored as the same reference, so later edits made through it show in this
    /// category.
    /// </summary>
    public MyAppsCategoryViewModel(string catName, List<MyAppsAppViewModel> list, MyAppsCategoryType type = MyAppsCategoryType.Other)
    {
        CategoryName = catName;
        CategoryAppList = list;
        CategoryType = type;
    }

    #region Properties

    public string CategoryName
    {
        get => _categoryName;
        set => SetProperty(ref _categoryName, value);
    }


    public bool IsSelected
    {
        get => _isSelected;
        set => SetProperty(ref _isSelected, value);
    }

    public MyAppsCategoryType CategoryType
    {
        get => _catType;
        set => SetProperty(ref _catType, value);
    }

    public List<MyAppsAppViewModel> CategoryAppList
    {
        get => _categoryAppList;
        set => SetProperty(ref _categoryAppList, value);
    }

    #endregion
}
